/*
 * Shows a short-lived text bubble at a world-space anchor, by default the player's mouse point,
 * and works like the icon bubble. A show call sets the text at zero alpha, and FixedUpdate fades
 * the text and backgrounds in over 0.25 s, fades them out over the last 0.25 s, then hides them.
 * Unlike the icon bubble, callers can choose how long it stays. SetOtherMouse redirects the anchor
 * and makes every show call except ShowOtherText do nothing until ResetMouse.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LookTextManager : MonoBehaviour
{
	public static LookTextManager instance;
	public Image[] backImages;
	public RectTransform backHeightImage;
	public RectTransform textShow;
	private Text text;
	/// <summary>
	/// Seconds left on screen, taken from the caller's time in LookText.
	/// </summary>
	public float showTime;
	private RectTransform rect;
	private Transform mouseTran;
	private bool giveMouseOther;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}

		rect = GetComponent<RectTransform>();
		text = textShow.GetComponent<Text>();
	}

	private void Start()
	{
		mouseTran = PeoplePlayer.instance.GetMousePoint();
	}

	private void FixedUpdate()
	{
		if (showTime > 0)
		{
			rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);
			showTime = showTime - Time.deltaTime;
			if (showTime > 0.25F)
			{
				if (text.color.a < 1)
				{
					text.color = new Color(text.color.r, text.color.g, text.color.b,
						text.color.a + Time.deltaTime * 4);
				}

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
				text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.deltaTime * 4);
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

	public void ShowOtherText(string msg, float time)
	{
		LookText(msg, time);
	}

	public void ShowLookText(string msg)
	{
		if (giveMouseOther)
		{
			return;
		}

		LookText(msg, 2.0F);
	}

	public void ShowLookTextWithTime(string msg, float time)
	{
		if (giveMouseOther)
		{
			return;
		}

		LookText(msg, time);
	}

	private void LookText(string msg, float time)
	{
		text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
		text.text = msg;
		text.gameObject.SetActive(true);
		// Started before the timer is set, and each call starts a new coroutine.
		StartCoroutine(UpdateContentHeight());
		for (var i = 0; i < backImages.Length; i++)
		{
			backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g, backImages[i].color.b, 0);
			backImages[i].gameObject.SetActive(true);
		}

		showTime = time;
	}

	/// <summary>
	/// Waits one frame before reading textShow's width, then sets the background width to that
	/// width plus 20 while keeping the background's height. For example, a 180-wide text gives a
	/// 200-wide background.
	/// </summary>
	private IEnumerator UpdateContentHeight()
	{
		yield return null;
		backHeightImage.sizeDelta = new Vector2(textShow.sizeDelta.x + 20, backHeightImage.sizeDelta.y);
	}

	private void Reset()
	{
		showTime = 0;
		for (var i = 0; i < backImages.Length; i++)
		{
			backImages[i].gameObject.SetActive(false);
		}

		text.gameObject.SetActive(false);
	}

	/// <summary>
	/// Picks a line by rank band and shows it for 3.5 s. Rank 1 or lower uses the first key, 2–10
	/// the second, 11–100 the third, 101–1000 the fourth, and anything higher the last. For
	/// example, rank 50 uses ServiveRanking100.
	/// </summary>
	public void SayRankingWords(int rank)
	{
		if (giveMouseOther)
		{
			return;
		}

		if (rank <= 1)
		{
			ShowLookTextWithTime(LangUtil.GetValue(LangKey.ServiveRanking1), 3.5F);
		}
		else if (rank <= 10)
		{
			ShowLookTextWithTime(LangUtil.GetValue(LangKey.ServiveRanking10), 3.5F);
		}
		else if (rank <= 100)
		{
			ShowLookTextWithTime(LangUtil.GetValue(LangKey.ServiveRanking100), 3.5F);
		}
		else if (rank <= 1000)
		{
			ShowLookTextWithTime(LangUtil.GetValue(LangKey.ServiveRanking1000), 3.5F);
		}
		else
		{
			ShowLookTextWithTime(LangUtil.GetValue(LangKey.ServiveRanking10000), 3.5F);
		}
	}
}
