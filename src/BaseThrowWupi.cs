/*
 * Handles a throwable item lying in the world: stone, Zuzi or arrow. Trigger contact shows the
 * item's buttons. PickUp adds the item to the matching tool and records the removal if it lay on
 * the floor. EndThrow sets how its sprites sort after it lands.
 */
using System;
using UnityEngine;

public class BaseThrowWupi : BaseWupi
{
	public SpriteRenderer[] bodySprites;

	public SpriteRenderer shadowSprite;

	public Transform targetPos;

	public ThrowThing throwThing;

	/// <summary>
	/// When true, picking the item up also reports a change of 1 for nameTag to PlaceManager.
	/// </summary>
	public bool inFloor = true;

	public override void LookDetail()
	{
		if (ThrowThing.ThrowStone.Equals(this.throwThing))
		{
			LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.StoneCanKillSmallAnimal));
		}
	}

	public void EndThrow(bool inWater)
	{
		// In water, the body sprites sit on Ground at -4, just above the shadow at -5. On land,
		// the body goes to Default at 0 and the shadow stays on Ground at 5.
		if (inWater)
		{
			for (int i = 0; i < this.bodySprites.Length; i++)
			{
				this.bodySprites[i].sortingLayerName = SortingLayers.Ground.ToString();
				this.bodySprites[i].sortingOrder = -4;
			}
			this.shadowSprite.sortingLayerName = SortingLayers.Ground.ToString();
			this.shadowSprite.sortingOrder = -5;
		}
		else
		{
			for (int j = 0; j < this.bodySprites.Length; j++)
			{
				this.bodySprites[j].sortingLayerName = SortingLayers.Default.ToString();
				this.bodySprites[j].sortingOrder = 0;
			}
			this.shadowSprite.sortingLayerName = SortingLayers.Ground.ToString();
			this.shadowSprite.sortingOrder = 5;
		}
	}

	public void SetThrowTarget(GameObject target)
	{
		if (target != null && this.targetPos != null)
		{
			target.transform.position = this.targetPos.position;
		}
	}

	/// <summary>
	/// If the tool is already full, it shows a message and returns before the sound plays, leaving
	/// the item in place. Any other ThrowThing kind skips all three blocks and is still removed.
	/// </summary>
	public void PickUp()
	{
		if (ThrowThing.ThrowStone.Equals(this.throwThing))
		{
			if (!ToolManager.instance.toolStone.AddStone())
			{
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.MakeTooMuch));
				return;
			}
			ToolManager.instance.toolStone.SetToolStoneEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.HardStone);
			// On level 0 at tutorial step 7, picking up a stone completes that step.
			if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 7)
			{
				TrainManager.instance.FinishTheTask();
			}
		}
		if (ThrowThing.ThrowZuzi.Equals(this.throwThing))
		{
			if (!ToolManager.instance.toolZuzi.AddZuzi())
			{
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.MakeTooMuch));
				return;
			}
			ToolManager.instance.toolZuzi.SetToolZuziEnable();
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Zhucha);
		}
		if (ThrowThing.ThrowArrow.Equals(this.throwThing))
		{
			// An arrow can be picked up only while the bow tool object is active.
			if (!ToolManager.instance.toolGong.gameObject.activeSelf)
			{
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedGong);
				return;
			}
			if (!ToolManager.instance.toolGong.AddArrow())
			{
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.MakeTooMuch));
				return;
			}
			LookImageFollowManager.instance.ShowIconFollow(ImageFollowType.Arrow);
		}
		PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
		if (this.inFloor)
		{
			PlaceManager.instance.AddChangeObj(this.nameTag, 1, this.wpType);
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);
		}
		this.buttons.SetActive(false);
	}

	private void OnTriggerEnter(Collider collider)
	{
		// Trigger colliders are ignored, so only solid bodies such as the player count.
		if (collider.isTrigger)
		{
			return;
		}
		// On level 0 the buttons appear only during tutorial steps 7 to 9.
		if (GameData.gameLevel == 0 && (TrainManager.instance.trainStart < 7 || TrainManager.instance.trainStart > 9))
		{
			return;
		}
		if (collider.tag.Equals(Tags.Player))
		{
			this.buttons.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider collider)
	{
		if (collider.isTrigger)
		{
			return;
		}
		if (collider.tag.Equals(Tags.Player))
		{
			this.buttons.SetActive(false);
		}
	}
}
