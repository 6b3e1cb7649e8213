/*
 * Drives the home screen. It cross-fades a set of background images, pulses the outlines of
 * buttons, applies the chosen language to titles and labels, and handles the start, settings,
 * ranking and store buttons with their sounds. Awake sets up the images, outlines, language and
 * static instance; on Android it also hides some objects and calls the activity's init. Start
 * creates the home music and the ranking manager, may show the intro text after three seconds, and
 * checks for a newer version once per run using GameData flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeManager : MonoBehaviour{

	/// <summary>
	/// Only the first HomeManager to wake is stored here; later ones leave it unchanged.
	/// </summary>
	public static HomeManager instance;

	/// <summary>
	/// Guards GoToStartGame so that repeated clicks load the level scene only once.
	/// </summary>
	private bool startGame = false;			// 是否已经开始游戏

	public Image[] images;					// 处理图片背景的显示
	int imageStart = 0;						// 显示图片起点
	int imageEnd = 0;						// 显示图片最大索引
	/// <summary>
	/// Seconds left on the current image; its last second is the cross-fade.
	/// </summary>
	float imageTime = 6f;					// 图片切换时间

	public Outline[] outlines;				// 处理描边按钮的显示
	float outTime = 2.5f;					// 描边切换时间
	bool outUp = true;						// 描边正在加
	int outNum = 0;							// 处理描边按钮的显示

	public GameObject mengban;				// 用来设置接口的蒙版

	public LangTextCls[] langTexts;			// 需要更改语言的一些接口文字

	public GameObject englishTitle;			// 显示为英语的游戏标题
	public GameObject chineseTitle;			// 显示为中文的游戏标题
	public GameObject danJt;				// 设置窗口的简体按钮
	public GameObject danFt;				// 设置窗口的繁体按钮

	public GameObject homeTipObj;			// 正在提示对话的物体

	AudioSource audioSource;				// 音频播放引擎
	public AudioClip comeJiemianClip;		// 进入界面的音效
	public AudioClip comBtnClickClip;		// 有效按钮点击的音效
	public AudioClip comCancelClip;			// 用户行为取消的音效

	public GameObject newVersionObj;		// 提示用户进行更新

	public GameObject[] androidNeedHide;	// 安卓端需要隐藏组件

	private void Awake () {
		imageEnd = images.Length;
		ChoseTheLastImage (Random.Range(0, imageEnd));
		outNum = outlines.Length;
		ResetLanguageText ();
		audioSource = this.GetComponent<AudioSource> ();
		if (instance == null) {
			instance = this;
		}
		if (Application.platform.Equals (RuntimePlatform.Android)) {
			for (int i = 0; i < androidNeedHide.Length; i++) {
				androidNeedHide [i].SetActive (false);
			}
			// Gets the current Android activity through Unity's player class and calls its init
			// method.
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			currentActivity.Call ("init");
		}
	}

	// Use this for initialization
	void Start () {
		PrefabUtil.CreateHomeMusic ();
		if (!GameData.homeTalkTip) {
			StartCoroutine (StartHomeTalk ());
		}
		PrefabUtil.CreateRankingManager ();
		CheckGameUpdate ();
	}

	/*
	 * 开始检查游戏是否有更新
	 */
	void CheckGameUpdate () {
		// The result is kept in GameData, so the request is sent only while no check has finished
		// yet.
		if (GameData.hasCheckUpdate) {
			if (GameData.needUpdate) {
				newVersionObj.SetActive (true);
			}
		} else {
			StartCoroutine (RequestUpdateInfo ());
		}
		
	}

	/*
	 * 查询是否有最新的游戏版本
	 */
	IEnumerator RequestUpdateInfo () {
		WWWForm dict = new WWWForm ();
		dict.AddField ("userName", PrefsUtil.GetGameCenterUserName ());
		dict.AddField ("country", Application.systemLanguage.ToString ());
		dict.AddField ("levelInfo", PrefsUtil.GetAllLevelDateInfo ());

		// Posts the user name, system language and level info; the body of the reply is read as a
		// version number.
		WWW postData = new WWW (RankingUtil.GetUpdateInfoUrl (), dict);
		yield return postData;
		if (postData.error == null) {
			int nowNum = 0;
			// If the reply is not an integer, nowNum stays 0 and no update is shown.
			int.TryParse (postData.text, out nowNum);

			if (nowNum > Constants.VersionCurrent) {
				GameData.needUpdate = true;
				newVersionObj.SetActive (true);
			}
		}
		// The check is marked done even when the request failed, so CheckGameUpdate does not send
		// it again.
		GameData.hasCheckUpdate = true;
	}

	/*
	 * 倒计时开始
	 */
	IEnumerator StartHomeTalk () {
		yield return new WaitForSeconds (3);
		homeTipObj.SetActive (true);
	}


	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		if (imageTime > 0) {										// 图片正在进行淡入淡出
			imageTime -= Time.deltaTime;
			// In the final second, the current image loses alpha at one unit per second and the
			// next one gains it at the same rate, wrapping to image 0 after the last.
			if (imageTime < 1) {
				images[imageStart].color = new Color (images [imageStart].color.r, images [imageStart].color.g, images [imageStart].color.b, images [imageStart].color.a - Time.deltaTime);
				if (imageStart + 1 < imageEnd) {
					images [imageStart + 1].color = new Color (images [imageStart + 1].color.r, images [imageStart + 1].color.g, images [imageStart + 1].color.b, images [imageStart + 1].color.a + Time.deltaTime);
				} else {
					images [0].color = new Color (images [0].color.r, images [0].color.g, images [0].color.b, images [0].color.a + Time.deltaTime);
				}
			}
			if (imageTime <= 0) {
				// For example, with 3 images and imageStart 2 this passes 3, which
				// ChoseTheLastImage wraps to image 0 at full alpha.
				ChoseTheLastImage (imageStart + 1);
			}
		}

		if (outTime > 0) {												// 描边正在进行淡入淡出
			outTime -= Time.deltaTime;
			// The cycle runs like this: 1.5 s idle, then 1 s raising the black outline alpha by
			// 0.5 per second to about 0.5, then 1 s lowering it, then a reset to fully transparent
			// and back to 2.5 s.
			if (outTime < 1) {
				for (int i = 0; i < outNum; i++) {
					if (outUp) {
						outlines [i].effectColor = new Color (0f, 0f, 0f, outlines [i].effectColor.a + Time.deltaTime * 0.5f);
					} else {
						outlines [i].effectColor = new Color (0f, 0f, 0f, outlines [i].effectColor.a - Time.deltaTime * 0.5f);
					}
				}
				if (outTime <= 0) {
					if (outUp) {
						// The fade-out starts on the next frame, because 1 drops below 1 as soon
						// as a frame's time is subtracted.
						outTime = 1f;
					} else {
						outTime = 2.5f;
						for (int i = 0; i < outNum; i++) {
							outlines [i].effectColor = new Color (0f, 0f, 0f, 0f);
						}
					}
					outUp = !outUp;
				}
			}
		}
	}

	/*
	 * 选中某个图图片显示,其他图片消失
	 */
	void ChoseTheLastImage (int ord) {
		if (ord >= imageEnd) {
			ord = 0;
		}
		for (int i = 0; i < imageEnd; i++) {
			if (i == ord) {
				images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, 1f);
			} else if (images[i].color.a != 0f) {
				images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, 0f);
			}
		}
		imageStart = ord;
		imageTime = 6f;
	}

	public void OpenRankingBoard () {
		RankingUtil.OpenRankingBoard ();
		PlayBtnClickSound ();
	}

	/*
	 * 点击应用的按钮
	 */
	public void OpenAppStore () {
		RankingUtil.GoToTheGameAppStore ();
	}

	/*
	 * 首页开始游戏按钮
	 */
	public void GoToStartGame () {
		if (startGame) {
			return;
		}
		PlayBtnClickSound ();
		startGame = true;
		SceneManager.LoadScene ("ChoseLevel");
	}

	/*
	 * 打开设置面板
	 */
	public void OpenSetting () {
		PlayJiemianSound ();
		mengban.SetActive (true);
		IndexSettingsManager.instance.OpenIndex ();
	}

	/*
	 * 关闭设置面板
	 */
	public void CloseSetting () {
		PlayCancelSound ();
		mengban.SetActive (false);
		IndexSettingsManager.instance.CloseIndex ();
	}

	/*
	 * 讲界面重置为设置的语言
	 */
	public void ResetLanguageText () {

		for (int i = 0; i < langTexts.Length; i++) {
			langTexts [i].text.text = LangUtil.GetValue (langTexts [i].langKey);
		}

		// The simplified and traditional buttons are toggled only for the Chinese languages; in
		// English they keep their current state.
		if (GameData.lang.Equals(Language.English)) {
			englishTitle.SetActive (true);
			chineseTitle.SetActive (false);
		} else {
			englishTitle.SetActive (false);
			chineseTitle.SetActive (true);
			if (GameData.lang.Equals (Language.ChineseFt)) {
				danFt.SetActive (true);
				danJt.SetActive (false);
			} else {
				danFt.SetActive (false);
				danJt.SetActive (true);
			}
		}

	}

	/*
	 * 播放界面跳转音效
	 */
	public void PlayJiemianSound () {
		// All three sound methods share one AudioSource, so each call replaces the clip set by the
		// one before.
		audioSource.clip = comeJiemianClip;
		SoundUtil.Play (audioSource);
	}

	/*
	 * 播放按钮点击音效
	 */
	public void PlayBtnClickSound () {
		audioSource.clip = comBtnClickClip;
		SoundUtil.Play (audioSource);
	}

	/*
	 * 播放用户取消行为的音效
	 */
	public void PlayCancelSound () {
		audioSource.clip = comCancelClip;
		SoundUtil.Play (audioSource);
	}

}
