/*
 * Fills the loading screen for the level in GameData.gameLevel. Level 0 gets a training layout;
 * any other level gets its title, icon, day count and map image. A "loading" label is then
 * animated with up to three dots.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingEnity : MonoBehaviour {

    public Image sceneIcon;
    public Text sceneTitle;
    public Text dayNum;

    public GameObject[] hideTrainObj;
    public GameObject trainingObj;

    public Image diTuImage;
    public LangTextCls[] langTexts;

    string loadingStr;
    public Text loadingText;
    float timeAdd;
    int timeCount;

    public Text tipText;
    private void Awake()
    {
        // Level 0 uses the training layout: the listed objects are hidden, the training object is
        // shown and there is no map.
        if (GameData.gameLevel == 0)
        {
            for (int i = 0; i < hideTrainObj.Length; i++)
            {
                hideTrainObj[i].SetActive(false);
            }
            sceneTitle.text = LangUtil.GetValue(LangKey.HomeSceneTraining);
            trainingObj.SetActive(true);
            diTuImage.gameObject.SetActive(false);
        }
        else
        {
            sceneIcon.sprite = BuildUtil.GetSceneSprite(GameData.gameLevel);

            // Column 1 of the level's sceneInfoMap row is used unless the language is ChineseFt
            // (column 2) or English (column 3).
            string sceneTitleStr = Constants.sceneInfoMap[GameData.gameLevel][1];

            if (GameData.lang.Equals(Language.ChineseFt))
            {
                sceneTitleStr = Constants.sceneInfoMap[GameData.gameLevel][2];
            }
            else if (GameData.lang.Equals(Language.English))
            {
                sceneTitleStr = Constants.sceneInfoMap[GameData.gameLevel][3];
            }

            sceneTitle.text = sceneTitleStr;
            dayNum.text = PrefsUtil.GetGameLevelDay(GameData.gameLevel) + string.Empty;
            trainingObj.SetActive(false);
            // Loads the map sprite from Resources using the path kept for this level.
            diTuImage.sprite = (Sprite)Resources.Load(Constants.sceneDituMap[GameData.gameLevel], typeof(Sprite));
            diTuImage.gameObject.SetActive(true);
        }
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
        
        loadingStr = LangUtil.GetValue(LangKey.Loading);
        loadingText.text = loadingStr;
    }


    private void Start()
    {
        // Read in Start, which runs after the Awake calls of objects loaded with the scene, so a
        // tip chosen in such an Awake is already stored.
        tipText.text = GameData.loadTip;
    }

    private void Update()
    {
        timeAdd += Time.deltaTime;
        // Each full second adds one to timeCount, and timeCount % 4 gives 1, 2, 3 or 0 dots: after
        // 3 s the label shows three dots, after 4 s none. Any time past the full second is dropped
        // when timeAdd resets.
        if (timeAdd >= 1)
        {
            timeAdd = 0;
            timeCount++;
            int dots = timeCount % 4;
            if (dots == 3)
            {
                loadingText.text = loadingStr + "...";
            }
            else if (dots == 2)
            {
                loadingText.text = loadingStr + "..";
            }
            else if (dots == 1)
            {
                loadingText.text = loadingStr + ".";
            }
            else
            {
                loadingText.text = loadingStr;
            }
        }
    }
}
