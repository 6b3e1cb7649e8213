/*
 * Drives one level card on the level-selection screen. Start reads the saved status of the level
 * and its prerequisites to pick one of five looks: blocked by prerequisites, unavailable, buyable
 * with gold, new, or played with its day count. GoToDetail then shows a tip, buys the level,
 * starts training for level 0, or opens the level's detail. BuyTheLevel spends the gold, switches
 * the card to the new look and saves status 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SceneItem : MonoBehaviour
{
    public int level;
    public Text textTitle;
    public Text dayText;
    public Image sceneImage;
    public GameObject lockObj, dayNumObj;
    /// <summary>
    /// canGoDetail lets GoToDetail open the level. canBuy is set only for a negative-status level
    /// with a price that is not blocked by prerequisites.
    /// </summary>
    bool canGoDetail, canBuy;

    public GameObject newObj, canOpenObj, notOpenObj;
    public Text buyGoldText;

    void Start()
    {
        // hasNeed is true if any prerequisite listed in sceneNeedFinishMap has a status below 2; a
        // level without an entry has no prerequisites.
        bool hasNeed = false;
        if (Constants.sceneNeedFinishMap.ContainsKey(level))
        {
            for (int i = 0; i < Constants.sceneNeedFinishMap[level].Length; i++)
            {
                if (PrefsUtil.GetLevelStatus(Constants.sceneNeedFinishMap[level][i]) < 2)
                {
                    hasNeed = true;
                    break;
                }
            }
        }
        int state = PrefsUtil.GetLevelStatus(level);
        // The order of checks matters. With an unfinished prerequisite, a level with a negative
        // status, and level 1 with any status, is blocked before the buy check is reached.
        // Example: status -1 with a price and one prerequisite at status 1 still lands here, so
        // canBuy stays false.
        if (hasNeed && (state < 0 || level == 1))
        {
            notOpenObj.SetActive(true);
            lockObj.SetActive(true);
            dayNumObj.SetActive(false);
            sceneImage.color = new Color(1, 1, 1, 0.4f);
            textTitle.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
        else if (level > 0 && !Constants.sceneInfoMap.ContainsKey(level))
        {
            lockObj.SetActive(true);
            dayNumObj.SetActive(false);
            sceneImage.color = new Color(1, 1, 1, 0.26f);
            textTitle.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
        else if (state == -1 && Constants.sceneBuyMap.ContainsKey(level))
        {
            canBuy = true;
            buyGoldText.text = Constants.sceneBuyMap[level] + string.Empty;
            canOpenObj.SetActive(true);
            lockObj.SetActive(true);
            dayNumObj.SetActive(false);
            sceneImage.color = new Color(1, 1, 1, 0.4f);
            textTitle.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
        else if (state == 0)
        {
            newObj.SetActive(true);
            canGoDetail = true;
            lockObj.SetActive(false);
            dayNumObj.SetActive(false);
            sceneImage.color = new Color(1, 1, 1, 1);
        }
        else
        {
            canGoDetail = true;
            lockObj.SetActive(false);
            // Level 0 shows no day count.
            if (level > 0)
            {
                int day = PrefsUtil.GetGameLevelDay(level);
                dayText.text = day + string.Empty;
                dayNumObj.SetActive(true);
            }
            else
            {
                dayNumObj.SetActive(false);
            }
            sceneImage.color = new Color(1, 1, 1, 1);
        }
    }

    public void GoToDetail()
    {
        // For a card that can't be opened: with no price nothing happens, and blocked cards get
        // the finish-earlier-tasks tip. Buyable cards ask for a recharge if the price exceeds the
        // gold count, and are bought otherwise.
        if (!canGoDetail)
        {
            if (!Constants.sceneBuyMap.ContainsKey(level))
            {
                return;
            }
            else if (!canBuy)
            {
                ChoseTipManager.instance.ShowText(LangUtil.GetValue(LangKey.NeedFinishFrontTask), 3);
            }
            else if (Constants.sceneBuyMap.ContainsKey(level) && Constants.sceneBuyMap[level] > PrefsUtil.GetGoldLuoboNum())
            {
                ChoseTipManager.instance.ShowText(LangUtil.GetValue(LangKey.PleaseRecharge), 3);
            }
            else
            {
                BuyTheLevel();
            }
            return;
        }
        if (level == 0)
        {
            ToGameManager.instance.ToTrainGame();
        }
        else
        {
            SelectManager.instance.OpenSceneDetail(level);
        }
    }

    void BuyTheLevel()
    {
        if (Constants.sceneBuyMap.ContainsKey(level))
        {
            PrefsUtil.AddGoldLuoboNum(-Constants.sceneBuyMap[level]);
            
            newObj.SetActive(true);
            canGoDetail = true;
            canBuy = false;
            lockObj.SetActive(false);
            dayNumObj.SetActive(false);
            sceneImage.color = new Color(1, 1, 1, 1);
            canOpenObj.SetActive(false);
            textTitle.color = new Color(1, 1, 1, 1);
            SelectManager.instance.ResetGoldNum();
            ChoseTipManager.instance.PlayGoldSound();

            // Saving status 0 makes the next Start take the new-level branch.
            PrefsUtil.SetLevelStatus(level, 0);
        }
    }

    string GetSceneName()
    {
        if (level == 0)
        {
            return LangUtil.GetValue(LangKey.HomeSceneTraining);
        }
        else if (Constants.sceneInfoMap.ContainsKey(level))
        {
            // Column 1 is used for Chinese, 2 for ChineseFt and 3 for any other language; a level
            // with no entry uses the in-development name.
            if (GameData.lang.Equals(Language.Chinese))
            {
                return Constants.sceneInfoMap[level][1];
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                return Constants.sceneInfoMap[level][2];
            }
            else
            {
                return Constants.sceneInfoMap[level][3];
            }
        }
        else
        {
            return LangUtil.GetValue(LangKey.HomeSceneDevelop);
        }
    }

    public void SetSceneNameByLang()
    {
        textTitle.text = GetSceneName();
    }

    //在当前场景上，要把对应的等级次数上的信息删除
    public void SyncReWriteLevelNumData(int targetLevel)
    {
        if(targetLevel == level)
        {
            dayNumObj.SetActive(false);
        }
    }
}
