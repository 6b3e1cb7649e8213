/*
 * Opens a treasure chest behind a rewarded Unity Ads video and fills the chest panel with random
 * items. OpenBaoxiang stores the chest and shows the ad; only a Finished result fills the slots
 * and calls back into the stored chest, while a skipped, failed or unavailable ad shows the
 * ads-gone message. totalNum counts the items handed out, GetOneWuping counts it down one at a
 * time, and the panel closes when it reaches zero.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System;

public class BaoxiangManager : MonoBehaviour
{
    public static BaoxiangManager instance;
    public GameObject totalObj;
    public HandWupingItem[] items;
    int totalNum;
    /// <summary>
    /// Filling stops once at least this many items have been handed out across slots.
    /// </summary>
    int totalMaxNum = 4;
    /// <summary>
    /// Kept because the ad result arrives later through HandleShowResult.
    /// </summary>
    BaoxiangWupi lastBaoxiang;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void OpenBaoxiang(BaoxiangWupi baoxiangWupi)
    {
        lastBaoxiang = baoxiangWupi;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2f);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                OpenBaoxiangAfterAd();
                if (lastBaoxiang != null)
                {
                    lastBaoxiang.OpenBaoxiangAfter();
                }
                break;
            case ShowResult.Skipped:
                GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2f);
                break;
            case ShowResult.Failed:
                GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AdsIsGone), 2f);
                break;
        }
    }

    void OpenBaoxiangAfterAd()
    {
        int totalLength = items.Length;

        List<Wuping> totalList = PlaceManager.instance.placeData.ListBaoxiangWupings();

        int index = 0;
        totalNum = 0;
        int showLength = 0;
        for (int i = 0; i < totalLength; i++)
        {
            items[i].initNum = 0;
        }
        // index only moves forward: the first pick is 0 to Count-1 and each later step adds 1 to
        // Count-1, so no item repeats and the loop stops once index passes the end. With 5 items,
        // picks of 2 and then 3 give index 5, which stops after one slot.
        for (int i = 0; i < totalLength; i++)
        {
            if (i < 1)
            {
                index += UnityEngine.Random.Range(0, totalList.Count);
            }
            else
            {
                index += UnityEngine.Random.Range(1, totalList.Count);
            }

            if (index < totalList.Count)
            {
                if (Constants.needKill.ContainsKey(totalList[index]))
                {
                    // needKill items always fill the first slot; later slots take one only when
                    // Range(0,10) gives 8 or 9, a 2 in 10 chance.
                    if (i == 0 || (i > 0 && UnityEngine.Random.Range(0, 10) > 7))
                    {
                        items[i].SetItemValue(totalList[index], 1);
                        totalNum++;
                    }
                    else
                    {
                        // The missed slot shows nothing (it may still hold an earlier chest's item).
                        items[i].gameObject.SetActive(false);
                    }
                }
                else if (Constants.homeMeats.Contains(totalList[index]) || Constants.otherPuts.ContainsKey(totalList[index]))
                {
                    items[i].SetItemValue(totalList[index], 1);
                    totalNum += 1;
                }
                else
                {
                    // Other items give 1 or 2, since the int Range excludes its upper bound.
                    int amount = UnityEngine.Random.Range(1, 3);
                    items[i].SetItemValue(totalList[index], amount);
                    totalNum += amount;
                }
                showLength++;
                // The total can overshoot: at 3, adding 2 ends at 5.
                if (totalNum >= totalMaxNum)
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        // Slots after the last one used are hidden.
        for (int i = showLength; i < totalLength; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        PeoplePlayer.instance.isLookBaoxiang = true;
        totalObj.SetActive(true);
    }

    public void GetOneWuping()
    {
        totalNum--;
        if (totalNum <= 0)
        {
            CloseBaoxiang();
        }
    }

    public void CloseBaoxiang()
    {
        PeoplePlayer.instance.isLookBaoxiang = false;
        totalObj.SetActive(false);
        HandWupingManager.instance.HideHandThingList();
    }

}
