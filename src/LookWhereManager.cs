/*
 * Fills a panel with one entry per item the current level lets the player find, and opens or
 * closes that tip panel with sounds. Level 0 takes its list from the training constants. Other
 * levels take it from the place data, but only when the level has scene info.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LookWhereManager : MonoBehaviour
{
	public GameObject tipBox;
	public static LookWhereManager instance;
	public bool tipOpen;
	public Transform itemParent;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Start()
	{
		StartCoroutine(InitCouldFindThing());
	}

	/// <summary>
	/// Builds one entry per listed item that also has a mapping in couldFindWuping, yielding a
	/// frame after each entry so the work is spread over frames.
	/// </summary>
	private IEnumerator InitCouldFindThing()
	{
		List<Wuping> wupingList = null;
		if (GameData.gameLevel == 0)
		{
			wupingList = PlaceConstants.trainCouldFindWuping;
		}
		else
		{
			if (Constants.sceneInfoMap.ContainsKey(GameData.gameLevel))
			{
				wupingList = PlaceManager.instance.placeData.ListCouldFindWupings();
			}
		}

		if (wupingList != null)
		{
			for (var i = 0; i < wupingList.Count; ++i)
			{
				if (PlaceConstants.couldFindWuping.ContainsKey(wupingList[i]))
				{
					var itemObj = PrefabUtil.ProducePrefab("Prefab/UI/FindWupingItem");
					itemObj.transform.SetParent(itemParent);
					itemObj.transform.localScale = new Vector3(1, 1, 1);
					itemObj.GetComponent<FindWupingItem>().SetActive(wupingList[i]);
					yield return 0;
				}
			}
		}

		yield return 0;
	}

	public void OpenTip()
	{
		// In level 0, the tip only opens when the training step equals 23.
		if (GameData.gameLevel == 0 && TrainManager.instance.trainStart != 23)
		{
			return;
		}

		tipOpen = true;
		tipBox.SetActive(true);
		PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
	}

	public void CloseTip()
	{
		if (tipOpen)
		{
			tipOpen = false;
			tipBox.SetActive(false);
			PeoplePlayer.instance.peopleSound.PlayCancelBoard();
		}
	}
}
