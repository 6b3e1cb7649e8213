/*
 * Builds the title scene and its music object in code. Home lays out the background slides, the
 * settings panel inside a hidden mask, the hidden talk tip and new-version notice, the buttons and
 * the titles, and hands them to HomeManager. The four leaves go to HomeLeaf through Leaf, which
 * places each at a fixed anchored position.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>Home: the title screen with its slideshow, titles, settings panel, intro narration and falling leaves.</summary>
		static void Home ()
		{
			MainCamera ();
			GameObject canvas = Ui ("Canvas");
			GameObject back = Ui ("Background", canvas);

			// The settings panel sits in the mask, which HomeManager shows before it opens the panel.
			GameObject mengban = Ui ("Mengban", canvas, false);
			IndexSettingsManager settings = SettingsPanel (canvas, mengban, true);
			// SettingsPanel puts a child named LanguageContent directly under the content it
			// returns, so Find by that name returns it. The Jianti marker is added there shown and
			// the Fanti marker hidden.
			GameObject langRow = settings.settingContent.transform.Find ("LanguageContent").gameObject;
			GameObject danJt = Ui ("Jianti", langRow);
			GameObject danFt = Ui ("Fanti", langRow, false);

			GameObject tip = Ui ("HomeTalkTip", canvas, false);
			tip.AddComponent<Text> ();
			tip.AddComponent<HomeTalkTip> ();

			GameObject newVersion = Ui ("NewVersion", canvas, false);
			Label ("NewVersionText", newVersion, "A new version is available");

			GameObject start = Ui ("StartGame", canvas);
			GameObject ranking = Ui ("RankingBoard", canvas);
			Ui ("AppStore", canvas);

			GameObject manager = Ui ("HomeManager", canvas);
			manager.AddComponent<AudioSource> ();
			With (manager.AddComponent<HomeManager> (), h => {
				h.images = new Image[] { Picture ("Slide0", back), Picture ("Slide1", back), Picture ("Slide2", back) };
				h.outlines = new Outline[] { start.AddComponent<Outline> () };
				h.mengban = mengban;
				h.langTexts = new LangTextCls[0];
				h.englishTitle = Label ("EnglishTitle", canvas, "Island Survival").gameObject;
				h.chineseTitle = Label ("ChineseTitle", canvas, "荒岛求生").gameObject;
				h.danJt = danJt;
				h.danFt = danFt;
				h.homeTipObj = tip;
				h.newVersionObj = newVersion;
				h.androidNeedHide = new GameObject[] { ranking };
			});

			GameObject leaves = Ui ("Leaves", canvas);
			With (leaves.AddComponent<HomeLeaf> (), l => {
				l.fengye = Leaf ("Fengye", leaves, 500f, 300f);
				// Each shadow is offset 10 right and 10 down from its leaf: 500,300 gives 510,290.
				l.fengyeShadow = Leaf ("FengyeShadow", leaves, 510f, 290f);
				l.normalye = Leaf ("Normalye", leaves, 300f, 350f);
				l.normalyeShadow = Leaf ("NormalyeShadow", leaves, 310f, 340f);
			});
		}

		static RectTransform Leaf (string name, GameObject parent, float x, float y)
		{
			RectTransform r = (RectTransform)Picture (name, parent).transform;
			r.anchoredPosition = new Vector2 (x, y);
			return r;
		}

		/// <summary>Prefab/Home/HomeMusic: the looping title music, kept across scenes.</summary>
		static GameObject HomeMusic ()
		{
			GameObject go = Obj ("HomeMusic");
			With (go.AddComponent<AudioSource> (), a => {
				// Resources.Load looks under a Resources folder for Sound/HomeMusic and returns
				// null when nothing is there.
				a.clip = Resources.Load<AudioClip> ("Sound/HomeMusic");
				a.loop = true;
				a.playOnAwake = true;
			});
			return go;
		}
	}
}
