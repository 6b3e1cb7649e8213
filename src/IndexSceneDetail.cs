/*
 * Fills a level detail panel from stored progress and the per-level tables in Constants, and can
 * wipe that level's progress. OpenIndexByInt stores the level in lastLevel and calls
 * SetContentValues, which reads prefs and SQLite hidden-task counts, paints the UI and may raise
 * the stored level status; LazyLoadBox then resizes the boxes a frame later. Every helper reads
 * lastLevel and GameData.lang, so a level must be opened before GoToGamePlay or the reset methods
 * are used. The reset path deletes the data, notifies the select page and renders again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IndexSceneDetail : BaseIndex
{
    
    /// <summary>
    /// Level currently shown. Every lookup, the play jump and the reset use it, so OpenIndexByInt
    /// must set it before any of them run.
    /// </summary>
    private int lastLevel;

    public Image sceneIcon;
    public Text sceneTitle;
    public Text dayTitle;
    public Text sceneContent;

    public Text mainTaskContent;
    public GameObject mainTaskGou;

    public Image hideIcon1;
    public Text hideTitle1;
    public GameObject hideGou1;
    public RectTransform box1;

    public Image hideIcon2;
    public Text hideTitle2;
    public GameObject hideGou2;
    public RectTransform box2;

    public GameObject perfectGou;
	public Text jiangliText;
    public RectTransform jiangliBox;
    public LangTextCls[] langTexts;

    public GameObject resetBoard;

    //打开详情
    public override void OpenIndexByInt(int param)
    {
        // On reopening, content is rendered again only if the level or the language changed;
        // otherwise the earlier content is shown unchanged. Box resizing still runs on every open.
        if (hasOpen)
        {
            //语言发生变化，需重新渲染
            if (lastLevel != param || !GameData.lang.Equals(lastLang))
            {
                if (!GameData.lang.Equals(lastLang))
                {
                    lastLang = GameData.lang;
                    ResetLangContext();
                }
                lastLevel = param;
                SetContentValues();
            }
            gameObject.SetActive(true);
            StartCoroutine(LazyLoadBox());
            return;
        }
        // First open: content is set before the fixed labels, and lastLang is stored so later
        // opens can detect a language change.
        lastLevel = param;
        SetContentValues();
        ResetLangContext();
        lastLang = GameData.lang;
        hasOpen = true;
        gameObject.SetActive(true);
        StartCoroutine(LazyLoadBox());
    }

    //根据关卡设置内容
    private void SetContentValues() {
        //是否完美通关
        int levelStatus = PrefsUtil.GetLevelStatus(lastLevel);
        //关卡名称
        sceneTitle.text = GetSceneName();
        sceneIcon.sprite = BuildUtil.GetSceneSprite(lastLevel);
        //关卡内容
        sceneContent.text = GetSceneContent();
        //想到日期
        int reachedDay = PrefsUtil. GetGameLevelDay(lastLevel);
        // A status of 0 or below shows 0 days even when a day value is stored.
        if (levelStatus > 0)
        {
            dayTitle.text = reachedDay + "";
        }
        else {
            dayTitle.text = "0";
        }
        

        int surviveDay = GetSceneSurviveDay();
        bool isPerfect = true;
        
        //当前关卡信息
        mainTaskContent.text = string.Format(LangUtil.GetValue (LangKey.MainTaskSurviceDay), surviveDay + "");
        // Status moves up one stage here: 1 becomes 2 once the day target is met. With surviveDay
        // 7 and reachedDay 9, the tick shows and status 1 is saved as 2; status 0 stays 0. A level
        // missing from the day map gets target 0, so any reachedDay of 0 or more counts as met.
        if (reachedDay >= surviveDay)
        {
            mainTaskGou.SetActive(true);
            mainTaskContent.color = new Color(0f, 1f, 0f, 0.784f);
            if (levelStatus == 1)
            {
                PrefsUtil.SetLevelStatus(lastLevel, 2);
                levelStatus = 2;
            }
        }
        else {
            mainTaskContent.color = new Color(1f, 1f, 1f, 0.784f);
            mainTaskGou.SetActive(false);
            isPerfect = false;
        }

        //当前隐藏任务信息
        HideTask[] hideTasks = GetHideTasks();
        // With no entry, or fewer than two hidden tasks, this block is skipped. The hidden-task
        // widgets keep what they showed before, and perfect depends only on the main task. Only
        // the first two tasks are read.
        if (hideTasks != null && hideTasks.Length > 1) {
            //已完成的隐藏任务
            Dictionary<HideTask, int> mapHideTask = SqliteUtil.ListMyHideTasks(hideTasks);
            int count1 = 0, count2 = 0;
            if (mapHideTask.ContainsKey(hideTasks[0]))
            {
                count1 = mapHideTask[hideTasks[0]];
            }
            if (mapHideTask.ContainsKey(hideTasks[1]))
            {
                count2 = mapHideTask[hideTasks[1]];
            }

            // A task missing from hideTaskEnd keeps target 0, so a count of 0 already counts as
            // done.
            int targetCount1 = 0, targetCount2 = 0;
            if (HideTaskContants.hideTaskEnd.ContainsKey(hideTasks[0]))
            {
                targetCount1 = HideTaskContants.hideTaskEnd[hideTasks[0]];
            }
            if (HideTaskContants.hideTaskEnd.ContainsKey(hideTasks[1]))
            {
                targetCount2 = HideTaskContants.hideTaskEnd[hideTasks[1]];
            }
            
            //隐藏任务图标和标题
            hideIcon1.sprite = HideTaskUtil.GetTaskIconSprite(hideTasks[0]);
            // Three looks: done (tick, green real name, full icon); started but not done (white
            // real name, full icon); not started, count 0 (grey placeholder text, dark faint
            // icon).
            if (count1 >= targetCount1)
            {
                //已完成
                hideGou1.SetActive(true);
				hideTitle1.text = HideTaskUtil.GetTaskNameMenuTitle (hideTasks [0]);
                hideTitle1.color = new Color(0f, 1f, 0f, 0.784f);
                hideIcon1.color = new Color(1f, 1f, 1f, 1f);
            }
            else {
                //未完成
                hideGou1.SetActive(false);
                if (count1 == 0)
                    {
                        hideTitle1.text = LangUtil.GetValue(LangKey.UnFindAnyHideTask);
                        hideTitle1.color = new Color(0.7f, 0.7f, 0.7f, 0.784f);
                        hideIcon1.color = new Color(0.1f, 0.1f, 0.1f, 0.25f);
                    }
                    else
                    {
						hideTitle1.text = HideTaskUtil.GetTaskNameMenuTitle (hideTasks [0]);
                        hideTitle1.color = new Color(1f, 1f, 1f, 0.784f);
                        hideIcon1.color = new Color(1f, 1f, 1f, 1f);
                    }
                
                isPerfect = false;
            }
            // Same three-way display as the first hidden task, applied to the second.
            hideIcon2.sprite = HideTaskUtil.GetTaskIconSprite(hideTasks[1]);
            if (count2 >= targetCount2)
            {
                //已完成
                hideGou2.SetActive(true);
				hideTitle2.text = HideTaskUtil.GetTaskNameMenuTitle (hideTasks [1]);
                hideTitle2.color = new Color(0f, 1f, 0f, 0.784f);
                hideIcon2.color = new Color(1f, 1f, 1f, 1f);
            }
            else {
                //未完成
                hideGou2.SetActive(false);
                if (count2 == 0)
                    {
                        hideTitle2.text = LangUtil.GetValue(LangKey.UnFindAnyHideTask);
                        hideTitle2.color = new Color(0.7f, 0.7f, 0.7f, 0.784f);
                        hideIcon2.color = new Color(0.1f, 0.1f, 0.1f, 0.25f);
                    }
                    else
                    {
						hideTitle2.text = HideTaskUtil.GetTaskNameMenuTitle (hideTasks [1]);
                        hideTitle2.color = new Color(1f, 1f, 1f, 0.784f);
                        hideIcon2.color = new Color(1f, 1f, 1f, 1f);
                    }
                
                isPerfect = false;
            }
        }
        
        //当前关卡完美奖励
        jiangliText.text = GetScenePerfectJiangli();
        // Perfect needs the main task and both hidden tasks done, and only status 2 is raised to
        // 3. Because the main-task step runs first, status 1 can reach 3 in one call. Example:
        // status 1, main task met, both counts at target gives 2, then 3, then a submit of 100.
        if (isPerfect)
        {//完美通关
            perfectGou.SetActive(true);
            jiangliText.color = new Color(0f, 1f, 0f, 0.784f);
            if (levelStatus == 2)
            {
                PrefsUtil.SetLevelStatus(lastLevel, 3);
                levelStatus = 3;
            }
        }
        else
        {
            perfectGou.SetActive(false);
            jiangliText.color = new Color(1f, 1f, 1f, 0.784f);
        }

        // Ranking data is sent on every render of a level at status 2 or 3, not only when the
        // status changes: 100 for 3, 50 for 2, nothing below.
        if (levelStatus == 3)
        {
            RankingUtil.SubmitPerfectData(lastLevel, 100);
        }
        else if (levelStatus == 2) {
            RankingUtil.SubmitPerfectData(lastLevel, 50);
        }
    }
    
    /// <summary>
    /// 延迟加载handler，调整文本框等的大小，必须要等到其文本渲染完毕（尤其是英文）
    /// </summary>
    /// <returns></returns>
    private IEnumerator LazyLoadBox() {
        // After the one-frame wait, each box becomes its text's width plus 18 and keeps its
        // height; a title 120 wide gives a box 138 wide.
        yield return null;
        box1.sizeDelta = new Vector2(hideTitle1.GetComponent<RectTransform>().sizeDelta.x + 18, box1.sizeDelta.y);
        box2.sizeDelta = new Vector2(hideTitle2.GetComponent<RectTransform>().sizeDelta.x + 18, box2.sizeDelta.y);
        jiangliBox.sizeDelta = new Vector2(jiangliText.GetComponent<RectTransform>().sizeDelta.x + 18, jiangliBox.sizeDelta.y);
    }
    
	//关闭详情
	public override void CloseIndex()
	{
		gameObject.SetActive(false);
	}
    
	//跳转对应关卡
    public void GoToGamePlay()
    {
        //jump gameplay scene
        ToGameManager.instance.ToPlaceGame(lastLevel);
    }

    //获取主线任务所需天数
    private int GetSceneSurviveDay() {
        // Days the main task requires; 0 when the level has no entry.
        if (Constants.sceneMainTaskDayMap.ContainsKey(lastLevel))
        {
            return Constants.sceneMainTaskDayMap[lastLevel];
        }
        return 0;
    }

    //获取隐藏任务所关联的隐藏任务id
    private HideTask[] GetHideTasks() {
        // Returns null when the level has no entry, which SetContentValues treats as having no
        // hidden tasks.
        if (Constants.sceneHideTaskMap.ContainsKey(lastLevel))
        {
            return Constants.sceneHideTaskMap[lastLevel];
        }
        return null;
    }

    //获得奖励
    private string GetScenePerfectJiangli() {
        // Index 0 is for Language.Chinese, 1 for Language.ChineseFt and 2 for any other language;
        // empty when the level has no entry.
        if (Constants.scenePerfectJiangliMap.ContainsKey(lastLevel))
        {
            if (GameData.lang.Equals(Language.Chinese))
            {
                return Constants.scenePerfectJiangliMap[lastLevel][0];
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                return Constants.scenePerfectJiangliMap[lastLevel][1];
            }
            return Constants.scenePerfectJiangliMap[lastLevel][2];
        }
        return string.Empty;
    }

    //获取关卡名称
    private string GetSceneName() {
        // sceneInfoMap rows hold the name at 1, 2 and 3 for Language.Chinese, Language.ChineseFt
        // and any other language; index 0 is not read here.
        if (Constants.sceneInfoMap.ContainsKey(lastLevel))
        {
            if (GameData.lang.Equals(Language.Chinese))
            {
                return Constants.sceneInfoMap[lastLevel][1];
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                return Constants.sceneInfoMap[lastLevel][2];
            }
            return Constants.sceneInfoMap[lastLevel][3];
        }
        return string.Empty;
    }

    //获取关卡简介
    private string GetSceneContent() {
        // Same row as the name, with the summary at 4, 5 and 6 in the same language order.
        if (Constants.sceneInfoMap.ContainsKey(lastLevel))
        {
            if (GameData.lang.Equals(Language.Chinese))
            {
                return Constants.sceneInfoMap[lastLevel][4];
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                return Constants.sceneInfoMap[lastLevel][5];
            }
            return Constants.sceneInfoMap[lastLevel][6];
        }
        return string.Empty;
    }

    /// <summary>
    /// 语言发生变化，根据语言切换内容
    /// </summary>
    public override void ResetLangContext()
    {
        // Refreshes only the fixed labels from their keys; level-specific text is redone
        // separately by SetContentValues.
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
    }

    //显示重置提示框
    public void ShowResetBoard()
    {
        resetBoard.SetActive(true);
        SelectManager.instance.PlayJiemianSound();
    }

    //取消重置
    public void CancelResetBoard()
    {
        resetBoard.SetActive(false);
        SelectManager.instance.PlayCancelSound();
    }

    //确认重置
    public void SureResetLevel()
    {
        //db操作
        SqliteUtil.DeleteLevelData(lastLevel);
        //删除sp
        PrefsUtil.ResetLevelData(lastLevel);
        //通知选关页
        SelectManager.instance.SyncResetLevel(lastLevel);
        // Order matters: the database rows and prefs are deleted and the select page is told
        // first, so this render shows the emptied state. The boxes are then resized again for the
        // new text.
        SetContentValues();
        CancelResetBoard();
        StartCoroutine(LazyLoadBox());
        SelectManager.instance.PlayBtnClickSound();
    }
}
