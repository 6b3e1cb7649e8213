/*
 * Settings panel for the language and two auto-save switches, whose values are kept in prefs
 * through PrefsUtil. OpenIndex paints the panel once from the stored values and afterwards only
 * shows it. Each Chose method writes a new value, repaints from what was stored and plays a click
 * through SelectManager or HomeManager, depending on isInHome. A language change also updates
 * GameData.lang, and the owning manager and this panel reload their texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexSettingsManager : BaseIndex
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static IndexSettingsManager instance;

    public GameObject settingContent;

    public GameObject langCnObj;

    public GameObject langCnFantiObj;

    public GameObject langEnObj;

    public GameObject autoSaveFinishTaskRightObj;

    public GameObject autoSaveOverNightRightObj;

    public Image autoSaveBackFinishTaskImage;

    public Image autoSaveBackOverNightImage;

    public Text autoSaveBackFinishTaskText;

    public Text autoSaveBackOverNightText;

    public LangTextCls[] langTexts;

    //菜单页
    public bool isInHome;

    void Awake()
    {
        if (instance == null) {
            instance = this;
        }
    }

    public override void OpenIndex()
    {
        // After the first open the panel is only shown again; its look was painted at first open
        // and by each Chose call since.
        if (hasOpen)
        {
            settingContent.SetActive(true);
            return;
        }
        // Shown first: the language buttons' texts are looked up below, and only shown ones are found.
        settingContent.SetActive(true);
        CheckLanguageStatus();
        CheckAutoSaveFinishTaskStatus();
        CheckAutoSaveOverNightStatus();
        ResetLangContext();
        hasOpen = true;
        // Runs on the first open only, after the states are painted, and hides the parts
        // setButtons matches by name.
        setButtons(settingContent);
    }

	public override void CloseIndex()
	{
		settingContent.SetActive(false);
	}
    
    public void ChoseLanguage(int langIndex) {
        Language oldLanguage = PrefsUtil.GetLanguage();
        
        // 0 selects Language.Chinese, 1 selects Language.ChineseFt, and any other value, negatives
        // included, selects Language.English.
        if (langIndex == 0)
        {
            PrefsUtil.SetLanguage(Language.Chinese);
        }
        else if(langIndex == 1)
        {
            PrefsUtil.SetLanguage(Language.ChineseFt);
        }
        else
        {
            PrefsUtil.SetLanguage(Language.English);
        }

        // The language is read back from prefs rather than derived from langIndex, so GameData stays in
        // step with what was stored.
        GameData.lang = PrefsUtil.GetLanguage();
        CheckLanguageStatus();
        // Choosing the language already active repaints the buttons, but plays no sound and
        // reloads no texts.
        if (!GameData.lang.Equals(oldLanguage))
        {
            //switch language
            if (!isInHome)
            {
                SelectManager.instance.ResetLanguageText();
                SelectManager.instance.PlayBtnClickSound();
            }
            else
            {
                HomeManager.instance.ResetLanguageText();
                HomeManager.instance.PlayBtnClickSound();
            }
            ResetLangContext();
        }
    }


    public void ChoseAutoFinishTask() {
        int autoSaveFinishTask = PrefsUtil.GetAutoSaveFinishTask();
        // Any positive stored value counts as on and becomes 0; 0 or below becomes 1, so each call
        // flips the switch.
        if (autoSaveFinishTask > 0)
        {
            autoSaveFinishTask = 0;
        }
        else {
            autoSaveFinishTask = 1;
        }
        PrefsUtil.SetAutoSaveFinishTask(autoSaveFinishTask);
        CheckAutoSaveFinishTaskStatus();
        if (!isInHome)
        {
            SelectManager.instance.PlayBtnClickSound();
        }
        else
        {
            HomeManager.instance.PlayBtnClickSound();
        }
    }

    /// <summary>
    /// Same flip, repaint and click as ChoseAutoFinishTask, applied to the overnight switch.
    /// </summary>
    public void ChoseAutoOverNight()
    {
        int autoSaveOverNight = PrefsUtil.GetAutoSaveOverNight();
        if (autoSaveOverNight > 0)
        {
            autoSaveOverNight = 0;
        }
        else
        {
            autoSaveOverNight = 1;
        }
        PrefsUtil.SetAutoSaveOverNight(autoSaveOverNight);
        CheckAutoSaveOverNightStatus();
        if (!isInHome)
        {
            SelectManager.instance.PlayBtnClickSound();
        }
        else
        {
            HomeManager.instance.PlayBtnClickSound();
        }
    }

    /// <summary>
    /// 检查语言设置的当前状态
    /// </summary>
    private void CheckLanguageStatus()
    {
        // The active language's button gets background alpha 0.87 and opaque text, and the other
        // two are dimmed to alpha 0.5. Any language other than the two Chinese values highlights
        // the third button.
        if (Language.Chinese.Equals(GameData.lang))
        {
            langCnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.87f);
            langCnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);

            langCnFantiObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langCnFantiObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);

            langEnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langEnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        else if (Language.ChineseFt.Equals(GameData.lang))
        {
            langCnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langCnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);

            langCnFantiObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.87f);
            langCnFantiObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);

            langEnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langEnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            langCnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langCnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);

            langCnFantiObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.5f);
            langCnFantiObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.5f);

            langEnObj.GetComponent<Image>().color = new Color(0.16f, 0.24f, 0f, 0.87f);
            langEnObj.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// 检查自动存档完成任务的情况
    /// </summary>
    private void CheckAutoSaveFinishTaskStatus() {
        // On: tick shown, with the same 0.87 background and opaque text as a chosen language. Off:
        // tick hidden and both dimmed to 0.5.
        if (PrefsUtil.GetAutoSaveFinishTask() > 0)
        {
            autoSaveFinishTaskRightObj.SetActive(true);
            autoSaveBackFinishTaskImage.color = new Color(0.16f, 0.24f, 0f, 0.87f);
            autoSaveBackFinishTaskText.color = new Color(1f, 1f, 1f, 1f);
        }
        else {
            autoSaveFinishTaskRightObj.SetActive(false);
            autoSaveBackFinishTaskImage.color = new Color(0.16f, 0.24f, 0f, 0.5f);
            autoSaveBackFinishTaskText.color = new Color(1f, 1f, 1f, 0.5f);
        }
    }

    /// <summary>
    /// 检查自动存档过夜的情况
    /// </summary>
    private void CheckAutoSaveOverNightStatus()
    {
        if (PrefsUtil.GetAutoSaveOverNight() > 0)
        {
            autoSaveOverNightRightObj.SetActive(true);
            autoSaveBackOverNightImage.color = new Color(0.16f, 0.24f, 0f, 0.87f);
            autoSaveBackOverNightText.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            autoSaveOverNightRightObj.SetActive(false);
            autoSaveBackOverNightImage.color = new Color(0.16f, 0.24f, 0f, 0.5f);
            autoSaveBackOverNightText.color = new Color(1f, 1f, 1f, 0.5f);
        }
    }

    /// <summary>
    /// 语言发生变化，根据语言切换内容
    /// </summary>
    public override void ResetLangContext()
    {
        // Reloads this panel's fixed labels; it runs on first open and after a real language
        // change.
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
    }
    
    
    /// <summary>
    /// 显示或隐藏部分设置项
    /// </summary>
    /// <param name="content"></param>
    public void setButtons(GameObject content)
    {
        // GetComponentsInChildren also returns content itself. Inactive children are skipped, so
        // objects that are already hidden are not visited.
        foreach (Transform trans in content.gameObject.GetComponentsInChildren<Transform>())
        {
            // Matching is by exact GameObject name at any depth below content.
            if (trans.name.Equals("LanguageContent") || trans.name.Equals("MiddleLine"))
            {
                trans.gameObject.SetActive(false);
            }
        }
    }
}
