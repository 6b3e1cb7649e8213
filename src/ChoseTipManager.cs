/*
 * Shows a timed message tip. ShowText sets the message, zeroes both alphas, shows the background
 * and starts a coroutine that sizes the background one frame later and starts the countdown.
 * Update then fades the tip in, holds it, fades it out over the last 0.25 seconds, and calls
 * HideText when time runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChoseTipManager : MonoBehaviour
{
	/// <summary>
	/// Set only by the first instance to wake; later instances leave it unchanged.
	/// </summary>
	public static ChoseTipManager instance;
	public RectTransform backRect;
	public Image backImage;
	public Text text;

	float time = 0;
	bool isShow = false;

	AudioSource audioSource;
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		audioSource = GetComponent<AudioSource>();
	}

	void Update()
	{
		if (isShow)
		{
			if (time > 0)
			{
				time -= Time.deltaTime;
				// Over the final 0.25 s text alpha falls at 4 per second and background alpha at
				// 3.2 per second, taking about 1 and 0.8 down to zero together.
				if (time <= 0.25f)
				{
					text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.deltaTime * 4);
					backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, backImage.color.a - Time.deltaTime * 3.2f);
				}
				else
				{
					// Fade-in stops once text alpha reaches 1, about 0.25 s; by then the
					// background has risen at 3.2 per second to about 0.8.
					if (text.color.a < 1)
					{
						text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + Time.deltaTime * 4);
						backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, backImage.color.a + Time.deltaTime * 3.2f);
					}
				}
				if (time <= 0)
				{
					HideText();
				}
			}
		}
	}

	public void ShowText(string msg, float nextTime)
	{
		time = nextTime;
		text.text = msg;
		backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, 0);
		text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
		backImage.gameObject.SetActive(true);
		StartCoroutine(LazyShowText());
	}

	IEnumerator LazyShowText()
	{
		// Waits one frame before reading the text width; the countdown in Update stays paused
		// until isShow is set here. The background gets the text width plus 20.
		yield return null;
		float backWidth = text.GetComponent<RectTransform>().sizeDelta.x + 20;
		isShow = true;
		backRect.sizeDelta = new Vector2(backWidth, backRect.sizeDelta.y);
	}

	public void HideText()
	{
		time = 0;
		isShow = false;
		backImage.gameObject.SetActive(false);
	}

	public void PlayGoldSound()
	{
		SoundUtil.Play(audioSource);
	}
}
