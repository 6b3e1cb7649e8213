/*
 * Shows a confirmation box that lets the player either spend gold luobo or watch a rewarded video
 * to unlock one of five actions: a new task, a task switch, the night-to-day action, locating an
 * item, or buying the ditu map. Each Open method records the action in adType, plus any task id or
 * item, before CheckGoldLuoboEnough sets up the buy and ad buttons. Both payment paths end in
 * EndTheAds, which dispatches on adType and closes the box. A finished ad starts a 60-second
 * cooldown that Update counts down once per second on adText, and the buttons are refreshed when
 * it reaches zero.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class LookAdTipManager : MonoBehaviour
{
    public GameObject tipBox;
    public static LookAdTipManager instance;
    public bool tipOpen;
    public LookAdType adType;
    public Text tipText;
    public Text goldNumText;
    public Text goldNumText2;
    public GameObject defaultIconObj;
    public GameObject wupingIconObj;
    public Image wupingIconImage;
    /// <summary>
    /// Task id captured by OpenChangeTaskTip and passed to ChangeNewTask once the action is paid
    /// for.
    /// </summary>
    int intTag;
    /// <summary>
    /// Item captured by OpenWupingWhereTip; EndTheAds checks that it is still findable before
    /// showing it on the map.
    /// </summary>
    Wuping wupingTag;
    public GameObject canBuyBtn;
    public GameObject canNotBuyBtn;

    public GameObject canLookAdBtn;
    public GameObject canNotLookAdBtn;

    /// <summary>
    /// Seconds left before another ad can be watched; 0 means ads are allowed. Only a finished ad
    /// sets it, to 60.
    /// </summary>
    private int adTimeCd;
    public Text adText;
    /// <summary>
    /// Accumulates frame time so that adTimeCd drops by exactly one per elapsed second.
    /// </summary>
    private float adTimeBetween = 1;

    void Awake()
    {
        // Only the first instance to wake is kept; later copies leave this reference alone.
        if (instance == null)
        {
            instance = this;
        }
    }

    void Update()
    {
        if (adTimeCd > 0)
        {
            adTimeBetween -= Time.deltaTime;
            if (adTimeBetween <= 0)
            {
                adTimeCd -= 1;
                adTimeBetween = 1;
                // Example: adTimeCd going from 61 to 60 shows "1:0"; the seconds are not
                // zero-padded.
                int min = adTimeCd / 60;
                int sec = adTimeCd % 60;
                adText.text = min + ":" + sec;
            }
            // When the cooldown hits zero, the buttons are refreshed so the watch-ad button
            // becomes available without reopening the box.
            if (adTimeCd <= 0)
            { 
                CheckGoldLuoboEnough();
            }
        }
    }

    public void CheckGoldLuoboEnough()
    {
        int cost = GetNeedCostGoldLuobo();
        int num = PrefsUtil.GetGoldLuoboNum();
        // Costs are negative, so -cost is the price. For example, the map at -200 with 150 in
        // stock gives 200 > 150 and shows the can't-buy button. The price text shows the negative
        // value.
        if (-cost > num)
        {
            goldNumText2.text = GetNeedCostGoldLuobo() + "";
            canNotBuyBtn.SetActive(true);
            canBuyBtn.SetActive(false);
        }
        else
        {
            goldNumText.text = GetNeedCostGoldLuobo() + "";
            canNotBuyBtn.SetActive(false);
            canBuyBtn.SetActive(true);
        }

        // The ad button stays disabled while the cooldown runs.
        if (adTimeCd > 0)
        {
            canLookAdBtn.SetActive(false);
            canNotLookAdBtn.SetActive(true);
        }
        else
        {
            canLookAdBtn.SetActive(true);
            canNotLookAdBtn.SetActive(false);
        }
    }

    public void OpenNewTaskTip()
    { 
        // No box opens at game level 0; the same guard starts every Open method.
        if(GameData.gameLevel == 0)return;
        defaultIconObj.SetActive(true);
        wupingIconObj.SetActive(false);
        tipText.text = LangUtil.GetValue(LangKey.GiveNewAd);
        // adType must be set before CheckGoldLuoboEnough, because the price and the button state
        // are derived from it.
        adType = LookAdType.NewTask;
        CheckGoldLuoboEnough();
        tipOpen = true;
        tipBox.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }

    public void OpenChangeTaskTip(int id)
    { 
        if(GameData.gameLevel == 0)return;
        intTag = id;
        defaultIconObj.SetActive(true);
        wupingIconObj.SetActive(false);
        tipText.text = LangUtil.GetValue(LangKey.SwitchAd);
        adType = LookAdType.ChangeTask;
        CheckGoldLuoboEnough();
        tipOpen = true;
        tipBox.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }

    public void OpenNightToDayTip()
    { 
        if(GameData.gameLevel == 0)return;
        defaultIconObj.SetActive(true);
        wupingIconObj.SetActive(false);
        tipText.text = LangUtil.GetValue(LangKey.NightToDay);
        adType = LookAdType.NightToDay;
        CheckGoldLuoboEnough();
        tipOpen = true;
        tipBox.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }


    public void OpenWupingWhereTip(Wuping wp)
    {
        if(GameData.gameLevel == 0)return;
        wupingTag = wp;
        wupingIconImage.sprite = BuildUtil.GetWupingSprite(wp);
        defaultIconObj.SetActive(false);
        wupingIconObj.SetActive(true);
        // The item name is inserted into the localized format string.
        tipText.text = string.Format(LangUtil.GetValue(LangKey.LookWhereIsWuping), BuildUtil.GetWupingName(wp));
        adType = LookAdType.LookWupingWhere;
        CheckGoldLuoboEnough();
        tipOpen = true;
        tipBox.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }

    public void OpenBuyDituMapTip()
    {
        if(GameData.gameLevel == 0)return;
        defaultIconObj.SetActive(true);
        wupingIconObj.SetActive(false);
        tipText.text = LangUtil.GetValue(LangKey.BuyDituMap);
        adType = LookAdType.BuyDituMap;
        CheckGoldLuoboEnough();
        tipOpen = true;
        tipBox.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }


    public void CloseTip()
    {
        tipOpen = false;
        tipBox.SetActive(false);
    }


    /// <summary>
    /// Passes the negative cost to AddGoldLuoboNum, then grants the action with lookType 1 (paid),
    /// which does not start the ad cooldown.
    /// </summary>
    public void CostGoldLuobo()
    {
        int cost = GetNeedCostGoldLuobo();
        PrefsUtil.AddGoldLuoboNum(cost);
        EndTheAds(1);
    }

    public void PlayVideoAds()
    { 
        // Uses the Unity Ads rewardedVideo placement; if it is not ready, the player only gets the
        // ads-gone message.
        if(Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo",options);
        }
        else
        { 
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a finished ad grants the reward, with lookType 0. Skipped and failed results show
        // the same message and leave the box open.
        if (result == ShowResult.Finished)
        {
            EndTheAds(0);
        }
        else if (result == ShowResult.Skipped)
        {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2);
        }
        else if (result == ShowResult.Failed)
        {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2);
        }
    }

    /// <summary>
    /// lookType 0 means an ad was watched and 1 means gold was spent; it changes only the map
    /// outcome and whether the cooldown starts.
    /// </summary>
    private void EndTheAds(int lookType)
    {
        if (LookAdType.NewTask.Equals(adType))
        {
            TaskManager.instance.ProduceNewTask();
        }
        else if (LookAdType.ChangeTask.Equals(adType))
        {
            TaskManager.instance.ChangeNewTask(intTag);
        }
        else if (LookAdType.NightToDay.Equals(adType))
        {
            ActionManager.instance.SureFastPlay();
        }
        else if (LookAdType.LookWupingWhere.Equals(adType))
        {
            // The location is shown only if the item is a known findable item and is also in the
            // current place's findable list. The LookWhereManager box is closed either way.
            if (PlaceConstants.couldFindWuping.ContainsKey(wupingTag) && PlaceManager.instance.placeData.ListCouldFindWupings().Contains(wupingTag))
            {
                MapManager.instance.ShowMyFindThing(wupingTag);
            }
            LookWhereManager.instance.CloseTip();
        }
        else if (LookAdType.BuyDituMap.Equals(adType))
        {
            // Paying buys the map permanently, while an ad only grants TempBuyDitu.
            if (lookType == 1)
            {
                DituManager.instance.ForEverBuyDitu();
            }
            else { 
                DituManager.instance.TempBuyDitu();
            }
        }
        if (lookType == 0)
        {
            adTimeCd = 60;
        }
        CloseTip();
    }

    /// <summary>
    /// Returns prices as negative deltas: map 200, item location 3, night-to-day and new task 2
    /// each, and 1 for ChangeTask or any other type.
    /// </summary>
    private int GetNeedCostGoldLuobo()
    {
        if (LookAdType.BuyDituMap.Equals(adType))
        {
            return -200;
        }
        else if (LookAdType.LookWupingWhere.Equals(adType))
        {
            return -3;
        }
        else if (LookAdType.NightToDay.Equals(adType))
        {
            return -2;
        }
        else if (LookAdType.NewTask.Equals(adType))
        {
            return -2;
        }
        else
        {
            return -1;
        }
        
    }


    public void OpenBuyGoldLuobo()
    {
        IndexRechargeManager.instance.OpenIndex();
    }
}
