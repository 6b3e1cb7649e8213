/*
 * Queues stat-change popups and shows them one at a time on pooled items placed above the player's
 * head, at most one every half second. An entry waits in the queue until an item is free.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TinengChangeEnity {
	public TinengChange tinengType;
	public float num;
}

public class TinengChangeManager : MonoBehaviour {
	public static TinengChangeManager instance;

	public TinengChangeItem[] items;
	private Dictionary<TinengChange, Sprite> tinengSprites = new Dictionary<TinengChange, Sprite>();
	private List<TinengChangeEnity> tinengList = new List<TinengChangeEnity>();

	private Transform mouseTran;
	private float showTime = 0;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		// Needs PeoplePlayer.instance to be set when Start runs.
		mouseTran = PeoplePlayer.instance.GetHeadTopPoint ();
	}
	
	// Update is called once per frame
	void Update () {
		if (tinengList.Count > 0) {
			showTime -= Time.deltaTime;
			if (showTime <= 0) {
				// The loop ends after its first pass, so only the oldest entry is tried; if every
				// item is busy, it stays queued for the next interval.
				for (int i = 0; i < tinengList.Count; i++) {
					if (ProduceItem (tinengList [i])) {
						tinengList.Remove (tinengList [i]);
					}
					break;
				}
				showTime = 0.5f;
			}
		}
	}

	private bool ProduceItem(TinengChangeEnity change){
		for (int i = 0; i < items.Length; i++) {
			if (!items [i].gameObject.activeSelf) {
				items [i].SetEnable (GetChangeSprite (change.tinengType), change.num, Camera.main.WorldToScreenPoint(mouseTran.position));
				return true;
			}
		}
		return false;
	}

	private Sprite GetChangeSprite(TinengChange change){
		// Loaded sprites are cached by type; any type other than food, water or health gets the
		// tili icon.
		if (tinengSprites.ContainsKey (change)) {
			return tinengSprites [change];
		}
		Sprite image;
		if (TinengChange.ShiwuChange.Equals (change)) {
			image = Resources.Load ("IconUI/foodIcon", typeof(Sprite)) as Sprite;
			tinengSprites.Add (change, image);
		} else if (TinengChange.WaterChange.Equals (change)) {
			image = Resources.Load ("IconUI/waterIcon", typeof(Sprite)) as Sprite;
			tinengSprites.Add (change, image);
		} else if (TinengChange.HealthChange.Equals (change)) {
			image = Resources.Load ("IconUI/healthIcon", typeof(Sprite))as Sprite;
			tinengSprites.Add (change, image);
		} else {
			image = Resources.Load ("IconUI/tiliIcon", typeof(Sprite))as Sprite;
			tinengSprites.Add (change, image);
		}
		return image;
	}

	public void SetTinengChange(TinengChange type, float amount){
		// Changes between -2 and 2, exclusive, are dropped: 1.5 makes no popup, but -2 does.
		if (amount > -2 && amount < 2) {
			return;
		}
		TinengChangeEnity change = new TinengChangeEnity ();
		change.tinengType = type;
		change.num = amount;
		tinengList.Add (change);
	}
}
