using UnityEngine;

/// <summary>
/// Holds the four HUD slots of the tools the player carries: torch, stones, bamboo forks and the
/// bow. A slot at alpha 1 is in hand, at 0.4 only carried. Tool ids: 0 nothing, 2 stone, 3 fork,
/// 4 bow (UseTool.IncreasePower).
/// </summary>
public class ToolManager : MonoBehaviour {

	public static ToolManager instance;

	/// <summary>
	/// Night-light tag of the player's torch in DayManager; PeoplePlayer resizes and removes the
	/// same light.
	/// </summary>
	public const string huobaTag = "PeopleHuoba";

	public ToolHuoba toolHuoba;
	public ToolStone toolStone;
	public ToolZuzi toolZuzi;
	public ToolGong toolGong;

	// The throwable last put in hand, so Switch(0) still hides the throw button after that slot
	// has emptied and hidden itself.
	private int toolId = 0;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
		// Slots are hidden until something is gained or restored; each Set method shows its own.
		toolHuoba.gameObject.SetActive (false);
		toolStone.gameObject.SetActive (false);
		toolZuzi.gameObject.SetActive (false);
		toolGong.gameObject.SetActive (false);
	}

	/// <summary>
	/// Id of the throwable in hand, read from the slots, so an emptied (hidden) slot gives 0.
	/// </summary>
	public int GetToolId () {
		if (toolStone.IfStoneHand ()) {
			return 2;
		}
		if (toolZuzi.IfZuziHand ()) {
			return 3;
		}
		if (toolGong.IfGongHand ()) {
			return (int)UseTool.IncreasePower;
		}
		return 0;
	}

	/// <summary>
	/// HUD slot handler: 2, 3 or 4 takes that throwable in hand, tapping the one in hand again puts
	/// it away; any other id puts every throwable away. The torch is left as it is.
	/// </summary>
	public void Switch (int id) {
		if ((id != 2 && id != 3 && id != 4) || id == GetToolId ()) {
			// HealthManager calls this on every stamina cost below 10, so nothing is redone when
			// nothing is in hand.
			if (toolId == 0 && GetToolId () == 0) {
				return;
			}
			SetThrowAlpha (0);
			toolId = 0;
			ActionManager.instance.HideThrowBtn ();
			return;
		}

		if (!GetSlot (id).activeSelf) {
			return;
		}
		// Too tired to throw: the same limit at which HealthManager puts the tool away.
		if (HealthManager.instance.myTiliNum < 10) {
			LookImageManager.instance.ShowLookImage (ImageMsg.LoseTili);
			return;
		}

		SetThrowAlpha (id);
		toolId = id;
		ActionManager.instance.ShowThrowBtn ();
	}

	/// <summary>
	/// 1 takes the carried torch in hand and lights it (also after a restore); 0 puts it away.
	/// </summary>
	public void SwitchHuoba (int on) {
		if (!toolHuoba.gameObject.activeSelf) {
			return;
		}
		if (on == 1) {
			toolHuoba.SetColorAlpha (1);
			LightHuoba ();
		} else {
			toolHuoba.SetColorAlpha (0.4f);
			DayManager.instance.RemovePeopleFirePoint (huobaTag);
			ActionManager.instance.HideHuobaBtn ();
		}
	}

	/// <summary>
	/// A new torch taken from a campfire: 180 s, in hand and lit.
	/// </summary>
	public void GetHuobaStart () {
		toolHuoba.SetToolHuobaEnable ();
		LightHuoba ();
	}

	/// <summary>
	/// Night skip: the torch burns the skipped seconds at once.
	/// </summary>
	public void FastPlayHuoba (float leftTime) {
		if (!toolHuoba.gameObject.activeSelf) {
			return;
		}
		toolHuoba.CutTime (leftTime);
		if (toolHuoba.gameObject.activeSelf) {
			// CutTime leaves the label, colour and flame as they were; the restore path redraws
			// all three from time, then the hand state is put back.
			bool inHand = toolHuoba.IfHuobaFire ();
			toolHuoba.SetSaveDataEnable (toolHuoba.time);
			if (inHand) {
				toolHuoba.SetColorAlpha (1);
			}
			DayManager.instance.ChangePeopleFireScale (huobaTag, toolHuoba.IfBigHuoba ());
		} else {
			DayManager.instance.RemovePeopleFirePoint (huobaTag);
		}
	}

	/// <summary>
	/// Refuels the torch (below 60 s, costs FireWood and Shuzhi).
	/// </summary>
	public void ResetHuobaTime () {
		toolHuoba.ResetHuobaTime ();
	}

	/// <summary>
	/// Places a new campfire lit from the torch.
	/// </summary>
	public void BuildNewFire () {
		toolHuoba.BuildNewFire ();
	}

	private void LightHuoba () {
		bool ifBig = toolHuoba.IfBigHuoba ();
		DayManager.instance.BuildPeopleFirePoint (PeoplePlayer.instance.transform, huobaTag, ifBig);
		// A light relit under a known tag keeps its old size, so the size is set again.
		DayManager.instance.ChangePeopleFireScale (huobaTag, ifBig);
		PeoplePlayer.instance.ChangeHuobaScale (ifBig);
		ActionManager.instance.ShowHuobaBtn ();
	}

	private GameObject GetSlot (int id) {
		if (id == 2) {
			return toolStone.gameObject;
		} else if (id == 3) {
			return toolZuzi.gameObject;
		}
		return toolGong.gameObject;
	}

	// Alpha 1 on the throwable with this id, 0.4 on the others.
	private void SetThrowAlpha (int id) {
		toolStone.SetColorAlpha (id == 2 ? 1f : 0.4f);
		toolZuzi.SetColorAlpha (id == 3 ? 1f : 0.4f);
		toolGong.SetColorAlpha (id == 4 ? 1f : 0.4f);
	}
}
