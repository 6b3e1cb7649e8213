/*
 * Keeps the minimap's icons, keyed by string tag, placed relative to the player. Icons are created
 * through BuildNewItemShowIcon, and each one positions itself from the player's last recorded
 * position. Update refreshes all icons, and the map camera, only after the player has moved at
 * least one unit. ShowMyFindThing queries stored locations of a findable item near the player and
 * adds an icon for each result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MapManager : MonoBehaviour
{
	public static MapManager instance;
	public Dictionary<string, ItemShowIcon> icons = new Dictionary<string, ItemShowIcon>();
	public Transform itemParent;
	public Transform homeParent;
	public RectTransform myPosIcon;
	public RectTransform leftTopPoint, rightBottomPoint;
	/// <summary>
	/// Minimap size, read once in Awake and passed to each icon when it is set up.
	/// </summary>
	private float myWidth;
	private float myHeight;
	private RectTransform rect;
	public GameObject littleMapMask;
	/// <summary>
	/// Position used for the last refresh; icons are laid out relative to it.
	/// </summary>
	private Vector3 playerPosition = new Vector3(0, 0, 0);
	private float flushTime = 0.1F;

	void Awake()
	{
		rect = GetComponent<RectTransform>();

		var size = GetComponent<RectTransform>().sizeDelta;
		myWidth = size.x;
		myHeight = size.y;
		if (instance == null)
		{
			instance = this;
		}
	}

	void Start()
	{
		playerPosition = PeoplePlayer.instance.transform.position;
		StartCoroutine(StartLazyRunMapCamera());
	}

	IEnumerator StartLazyRunMapCamera()
	{
		// The first refresh is delayed 2 seconds after Start.
		yield return new WaitForSeconds(2.0F);
		ReCountMapThingPos();
	}

	void Update()
	{
		flushTime = flushTime - Time.deltaTime;
		// Checked every 0.1 s. playerPosition only changes on a refresh, so small moves add up:
		// three 0.4-unit steps end 1.2 units from the last refresh and trigger one.
		if (flushTime <= 0)
		{
			if (Vector3.Distance(playerPosition, PeoplePlayer.instance.transform.position) < 1)
			{
				flushTime = 0.1F;
				return;
			}

			playerPosition = PeoplePlayer.instance.transform.position;
			ReCountMapThingPos();
			flushTime = 0.1F;
		}
	}

	public void ReCountMapThingPos()
	{
		foreach (var pair in icons)
		{
			pair.Value.SetIconPosition(playerPosition);
		}

		DayManager.instance.RunMapCamera();
	}

	public void ShowMyFindThing(Wuping wp)
	{
		// Acts only for items that are both mapped in couldFindWuping and findable in this place;
		// any other item does nothing.
		if (PlaceConstants.couldFindWuping.ContainsKey(wp) &&
		    PlaceManager.instance.placeData.ListCouldFindWupings().Contains(wp))
		{
			var result = SqliteUtil.ListMyFindThings(PlaceConstants.couldFindWuping[wp],
				PeoplePlayer.instance.transform.position);
			foreach (var found in result)
			{
				// Found items use type 2, which places their icons under itemParent.
				BuildNewItemShowIcon(found.Key, found.Value, 2, BuildUtil.GetWupingSprite(wp));
			}

			if (result.Count < 1)
			{
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ThisThingIsNone));
			}
			else
			{
				ShowPointTip();
			}
		}
	}

	public void BuildNewItemShowIcon(string tag, Vector3 pos, int type, Sprite sp)
	{
		// A tag that is already present keeps its existing icon; the new position and sprite are
		// ignored.
		if (icons.ContainsKey(tag))
		{
			return;
		}

		var iconObj = PrefabUtil.ProducePrefab("Prefab/UI/ItemShowIcon");
		// Type 0 icons go under homeParent, and every other type goes under itemParent.
		if (type == 0)
		{
			iconObj.transform.SetParent(homeParent);
		}
		else
		{
			iconObj.transform.SetParent(itemParent);
		}

		iconObj.transform.localScale = new Vector3(1, 1, 1);
		var icon = iconObj.GetComponent<ItemShowIcon>();
		icon.SetIconActive(tag, myWidth, myHeight, pos, type, sp);
		icon.SetIconPosition(playerPosition);
		icons.Add(tag, icon);
	}

	public void RemoveShowIcon(string tag)
	{
		if (icons.ContainsKey(tag))
		{
			var icon = icons[tag];
			// Removed from the dictionary before it is destroyed, so later refreshes never touch
			// the destroyed icon.
			icons.Remove(tag);
			Destroy(icon.gameObject);
		}
	}

	public void SetMyPosIconRotation(float x, float y)
	{
		// Rotates from the +x axis to (x, y); for example, (0, 1) gives 90° about z.
		myPosIcon.localRotation =
			Quaternion.FromToRotation(new Vector3(1, 0, 0), new Vector3(x, y, 0));
	}

	public void ShowPointTip()
	{
		PointTipNewManager.instance.GiveThePointTip(rect, PointTipTime.LittleTime);
	}

	public void SetLittleMapShow()
	{
		littleMapMask.SetActive(true);
	}

	public void SetLittleMapHidden()
	{
		littleMapMask.SetActive(false);
	}
}
