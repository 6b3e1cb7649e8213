/*
 * Shows a sequence of intro lines one at a time on this object's Text, fading each line in and
 * out. After the last line it deactivates the object. Each line's duration comes from tipTimeMap
 * by index, with 2 seconds as the default, and its text is picked by the current language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
 * 首页对话框脚本
 * 淡入淡出
 */
public class HomeTalkTip : MonoBehaviour {

	/*
	 * 首页提示的文字
	 * 中文
	 * 繁体
	 * 英文
	 */
	private List<string[]> tips = new List<string[]> () {
		new string[]{ "我是山姆·里弗斯。", "我是山姆·里弗斯。", "I'm Sam Rivers." },
		new string[]{ "我曾经走完亚马逊全程，在沙漠岛屿上生存。", "我曾經走完亞馬遜全程，在沙漠島嶼上生存。", "I used to walk through the Amazon and survived on a desert island." },
		new string[]{ "现在我给自己一项新的挑战，", "現在我給自己一項新的挑戰，", "Now I set myself in a new challenge." },
		new string[]{ "证明我能在世界上最艰难的环境里生存。", "證明我能在世界上最艱難的環境裏生存。", "To prove I can make it in some of the world's toughest environments." },
		new string[]{ "只利用我能在身边找到的东西，", "只利用我能在身邊找到的東西，", "Using only what I found around me." },
		new string[]{ "没有食物，没有水，连一把刀也没有。", "沒有食物，沒有水，連一把刀也沒有。", "No food, no water, not even a knife." },
		new string[]{ "这一次，我的目标不仅仅是生存。", "這一次，我的目標不僅僅是生存。", "This time, it's about more than survival." },
		new string[]{ "我要活得更舒适，在任何地方。", "我要活得更舒適，在任何地方。", "I want to say I can thrive anywhere." },
	};

	private Dictionary<int, float> tipTimeMap = new Dictionary<int, float> () {
		{ 0, 4.5f },
		{ 1, 6.5f },
		{ 2, 4.5f },
		{ 3, 5f },
		{ 4, 4.5f },
		{ 5, 5f },
		{ 6, 4.5f },
		{ 7, 6f },
	};

	Text tipText;										// 文字对象
	int tipOrd = 0;										// 文字索引
	int tipMax = 0;										// 文字总数
	float tipTime = 0f;									// 显示时间

	private void Awake () {
		tipMax = tips.Count;
		tipText = this.GetComponent<Text> ();

		tipTime = GetTipTime ();
		tipText.color = new Color (tipText.color.r, tipText.color.g, tipText.color.b, 0f);
		tipText.text = GetTipText ();
	}

	// Update is called once per frame
	void Update () {
		
		tipTime -= Time.deltaTime;
		// While more than one second remains, alpha rises at 2 per second until it reaches 0.65;
		// in the final second it falls at the same rate.
		if (tipTime > 1) {
			if (tipText.color.a < 0.65f) {
				tipText.color = new Color (tipText.color.r, tipText.color.g, tipText.color.b, tipText.color.a + 2f * Time.deltaTime);
			}
		} else {
			if (tipText.color.a > 0f) {
				tipText.color = new Color (tipText.color.r, tipText.color.g, tipText.color.b, tipText.color.a - 2f * Time.deltaTime);
			}
		}

		if (tipTime <= 0) {
			tipOrd += 1;
			// After the last line the object is hidden; otherwise the next line starts again from
			// zero alpha.
			if (tipOrd >= tipMax) {
				this.gameObject.SetActive (false);
			} else {
				tipTime = GetTipTime ();
				tipText.color = new Color (tipText.color.r, tipText.color.g, tipText.color.b, 0f);
				tipText.text = GetTipText ();
			}
		}
	}

	float GetTipTime () {
		if (tipTimeMap.ContainsKey (tipOrd)) {
			return tipTimeMap [tipOrd];
		}
		return 2f;
	}

	string GetTipText () {
		if (tipOrd < tipMax) {
			// The columns are simplified Chinese, traditional Chinese, then English; any other
			// language gets English.
			if (GameData.lang.Equals (Language.Chinese)) {
				return tips [tipOrd] [0];
			} else if (GameData.lang.Equals (Language.ChineseFt)) {
				return tips [tipOrd] [1];
			} else {
				return tips [tipOrd] [2];
			}
		}
		return string.Empty;
	}

}
