/*
 * Shows a short-lived icon bubble that follows a world-space anchor on screen, by default the
 * player's mouse point. A caller picks a message type, and CommLookImage resets the background
 * images to transparent, fills in the icon, an optional danger badge and the sizes, then starts a
 * 2-second timer. FixedUpdate spends that timer, fading the backgrounds in and out and hiding them
 * when it runs out. Sprites are loaded from Resources on first use and cached in static
 * dictionaries shared by every instance. SetOtherMouse switches the anchor to another transform
 * and blocks ShowLookImage until ResetMouse restores the player's point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LookImageManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; later instances leave it unchanged.
	/// </summary>
	public static LookImageManager instance;
	public Image[] backImages;
	public Image dangerTypeImage;
	public RectTransform backHeightImage;
	public RectTransform iconHeightImage;
	/// <summary>
	/// Cache of icon sprites per message type. It is static, so it outlives this component and is
	/// shared by all instances. Only listed types are ever added.
	/// </summary>
	private static Dictionary<ImageMsg, Sprite> typeDict = new Dictionary<ImageMsg, Sprite>();
	/// <summary>
	/// Cache of badge sprites keyed by the danger type that GetDangerType returns (1 or 2).
	/// </summary>
	private static readonly Dictionary<int, Sprite> dangerTypeSprite = new Dictionary<int, Sprite>();
	/// <summary>
	/// Seconds left on screen; at zero or less nothing is showing and FixedUpdate does nothing.
	/// </summary>
	private float showTime;
	private RectTransform rect;
	private Transform mouseTran;
	/// <summary>
	/// True while the anchor is a transform given by SetOtherMouse rather than the player's mouse
	/// point.
	/// </summary>
	private bool giveMouseOther;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}

		rect = GetComponent<RectTransform>();
	}

	private void Start()
	{
		// Needs PeoplePlayer.instance to exist by now. The anchor is read from it here and again
		// only in ResetMouse.
		mouseTran = PeoplePlayer.instance.GetMousePoint();
	}

	private void FixedUpdate()
	{
		if (showTime > 0)
		{
			// Re-projected every step, so the bubble keeps tracking the anchor while the camera or
			// the anchor moves.
			rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);
			showTime = showTime - Time.deltaTime;
			// Alpha rises by 4 per second, so a full fade-in takes 0.25 s. With showTime starting
			// at 2.0, the bubble is fully visible after about 0.25 s, holds, and fades out over
			// the final 0.25 s.
			if (showTime > 0.25F)
			{
				for (var i = 0; i < backImages.Length; i++)
				{
					if (backImages[i].color.a < 1)
					{
						backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g,
							backImages[i].color.b, backImages[i].color.a + Time.deltaTime * 4);
					}
				}
			}
			else
			{
				// The fade-out has no lower bound check, so alpha keeps dropping until Reset
				// deactivates the images.
				for (var i = 0; i < backImages.Length; i++)
				{
					backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g,
						backImages[i].color.b, backImages[i].color.a - Time.deltaTime * 4);
				}
			}

			if (showTime <= 0)
			{
				Reset();
			}
		}
	}

	public void ResetMouse()
	{
		// Only acts after SetOtherMouse; otherwise the anchor is already the player's point.
		if (giveMouseOther)
		{
			mouseTran = PeoplePlayer.instance.GetMousePoint();
			giveMouseOther = false;
		}
	}

	public void SetOtherMouse(Transform tran)
	{
		mouseTran = tran;
		giveMouseOther = true;
	}

	/// <summary>
	/// Shows the image even while another anchor is set, unlike ShowLookImage.
	/// </summary>
	public void ShowOtherImage(ImageMsg msg)
	{
		CommLookImage(msg);
	}

	public void ShowLookImage(ImageMsg imgMsg)
	{
		// While another transform is the anchor, ordinary player messages are dropped so they
		// don't replace that message.
		if (giveMouseOther)
		{
			return;
		}

		CommLookImage(imgMsg);
	}

	private void CommLookImage(ImageMsg imgMsg)
	{
		// Backgrounds start at alpha 0 so FixedUpdate can fade them in. Calling this again
		// mid-display restarts both the fade and the timer.
		for (var i = 0; i < backImages.Length; i++)
		{
			backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g, backImages[i].color.b, 0);
			backImages[i].gameObject.SetActive(true);
		}

		// An unlisted message type gives a null sprite here.
		iconHeightImage.GetComponent<Image>().sprite = GetIconSprite(imgMsg);
		var dangerType = GetDangerType(imgMsg);
		// Type 0 hides the danger badge; a badged message shows it again.
		if (dangerType == 0)
		{
			dangerTypeImage.gameObject.SetActive(false);
		}
		else
		{
			dangerTypeImage.sprite = GetDangerTypeSprite(dangerType);
			dangerTypeImage.gameObject.SetActive(true);
		}

		var imgWidthHeight = GetSpriteWidthHeight(imgMsg);
		iconHeightImage.sizeDelta = new Vector2(imgWidthHeight[0], imgWidthHeight[1]);
		// The background is 20 larger than the icon on each axis. For example, LoseWater gives a
		// 20x28 icon and a 40x48 background.
		backHeightImage.sizeDelta = new Vector2(imgWidthHeight[0] + 20, imgWidthHeight[1] + 20);
		showTime = 2.0F;
	}

	/// <summary>
	/// Only the background images are deactivated here; the icon and the badge keep their last
	/// state.
	/// </summary>
	private void Reset()
	{
		showTime = 0;
		for (var i = 0; i < backImages.Length; i++)
		{
			backImages[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Type 1 loads the danger icon, and every other type, such as 2, loads the warn icon. Each
	/// result is cached under its type.
	/// </summary>
	private Sprite GetDangerTypeSprite(int type)
	{
		if (dangerTypeSprite.ContainsKey(type))
		{
			return dangerTypeSprite[type];
		}

		if (type == 1)
		{
			var sp = Resources.Load("IconUI/dangerIcon", typeof(Sprite)) as Sprite;
			dangerTypeSprite.Add(type, sp);
			return sp;
		}
		else
		{
			var sp = Resources.Load("IconUI/warnIcon", typeof(Sprite)) as Sprite;
			dangerTypeSprite.Add(type, sp);
			return sp;
		}
	}

	/// <summary>
	/// Loads each listed type's sprite from Resources once and caches it. Unlisted types return
	/// null and are not cached, so they are checked again on every call.
	/// </summary>
	private Sprite GetIconSprite(ImageMsg type)
	{
		if (typeDict.ContainsKey(type))
		{
			return typeDict[type];
		}

		if (ImageMsg.NeedStoneKnife.Equals(type))
		{
			var sp = Resources.Load("IconUI/stoneKnifeIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedStoneAx.Equals(type))
		{
			var sp = Resources.Load("IconUI/stoneAxIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.WeatherRain.Equals(type))
		{
			var sp = Resources.Load("IconUI/weatherRainIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.LoseTili.Equals(type))
		{
			var sp = Resources.Load("IconUI/tiliIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.LoseShiwu.Equals(type))
		{
			var sp = Resources.Load("IconUI/foodIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.LoseWater.Equals(type))
		{
			var sp = Resources.Load("IconUI/waterIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.PackageFull.Equals(type))
		{
			var sp = Resources.Load("IconUI/daizi", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedGong.Equals(type))
		{
			var sp = Resources.Load("IconUI/gongjianicon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedFire.Equals(type))
		{
			var sp = Resources.Load("IconUI/huoyanitem", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedArrow.Equals(type))
		{
			var sp = Resources.Load("IconUI/arrowIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedWadiqi.Equals(type))
		{
			var sp = Resources.Load("IconUI/wadiqiIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedHighTool.Equals(type))
		{
			var sp = Resources.Load("IconUI/hightool", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedFoodMeat.Equals(type))
		{
			var sp = Resources.Load("IconUI/eatMeatIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedFoodFruit.Equals(type))
		{
			var sp = Resources.Load("IconUI/eatFruitIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedFoodCo3.Equals(type))
		{
			var sp = Resources.Load("IconUI/eatCo3Icon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedInRiver.Equals(type))
		{
			var sp = Resources.Load("IconUI/drinkInRiverIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedGuolvqi.Equals(type))
		{
			var sp = Resources.Load("IconUI/GuolvqiIcon", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else if (ImageMsg.NeedBanbooBox.Equals(type))
		{
			var sp = Resources.Load("IconUI/zuziBox", typeof(Sprite)) as Sprite;
			typeDict.Add(type, sp);
			return sp;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// LoseTili maps to 2 (warn badge), LoseShiwu and LoseWater map to 1 (danger badge), and
	/// anything else maps to 0 (no badge).
	/// </summary>
	private int GetDangerType(ImageMsg type)
	{
		if (ImageMsg.LoseTili.Equals(type))
		{
			return 2;
		}
		else if (ImageMsg.LoseShiwu.Equals(type) || ImageMsg.LoseWater.Equals(type))
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Returns {width, height} for the icon; unlisted types get 30x30.
	/// </summary>
	private float[] GetSpriteWidthHeight(ImageMsg type)
	{
		if (ImageMsg.LoseWater.Equals(type))
		{
			return new[] {20, 28F};
		}
		else if (ImageMsg.LoseShiwu.Equals(type))
		{
			return new[] {22, 22F};
		}
		else if (ImageMsg.PackageFull.Equals(type))
		{
			return new[] {20, 27F};
		}
		else if (ImageMsg.NeedFire.Equals(type))
		{
			return new[] {25, 29F};
		}
		else if (ImageMsg.NeedInRiver.Equals(type))
		{
			return new[] {30, 20F};
		}
		else if (ImageMsg.NeedBanbooBox.Equals(type))
		{
			return new[] {17.5F, 30F};
		}
		else
		{
			return new[] {30, 30F};
		}
	}
}
