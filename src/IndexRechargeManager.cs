/*
 * Runs the gold shop panel, which each open rewrites into a single video-reward offer. addVideo2
 * asks the current Android activity to play a video. doComplete2 calls the activity's test method
 * and then show, which grants 10 gold through BuyGoldSuccess. canClose blocks CloseIndex and
 * HideWithBack while a recharge is in progress: CanNotClose clears it, and BuyGoldSuccess,
 * addVideo2 and show set it again. isInHome decides which scene's managers receive the tips,
 * sounds and gold refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class IndexRechargeManager : BaseIndex
{
    public static IndexRechargeManager instance;

    //买金币界面
    public GameObject rechargeContent;

    public LangTextCls[] langTexts;

    //从买金币发出去的金币数
    public RectTransform goldNum;

    //金币数 父矩形
    public RectTransform goldNumRect;

    //首次充值奖励
    public GameObject firstBloodObj;

    //后退按钮
    public GameObject singleBack;

    public bool isInHome = true;

    /// <summary>
    /// The first instance becomes the static instance, and later instances leave it unchanged. The
    /// object name is forced to "RechargeManager", the same name that starts the tag handed to
    /// addVideo.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        this.gameObject.name = "RechargeManager";
    }

    public override void OpenIndex()
    {
        RecountGoldNum();
        // Outside the home scene the panel gets its own back button, which HideWithBack hides
        // again.
        if (!isInHome)
        {
            singleBack.SetActive(true);
        }
        if (hasOpen)
        {
            if (!GameData.lang.Equals(lastLang))
            {
                lastLang = GameData.lang;
                ResetLangContext();
            }
            rechargeContent.SetActive(true);
            // setButtons runs on every open, reapplying the single-offer layout.
            setButtons(rechargeContent);
        }
        else
        {
            ResetLangContext();
            rechargeContent.SetActive(true);
            setButtons(rechargeContent);
            lastLang = GameData.lang;
            hasOpen = true;
                   
        }

    }

    void RecountGoldNum()
    {
        // The hint text is overwritten with a fixed string each time, and the gold label shows the
        // current count from PrefsUtil.
        firstBloodObj.GetComponentInChildren<Text>().text = "观看视频可以获取奖励";
        goldNum.GetComponent<Text>().text = PrefsUtil.GetGoldLuoboNum() + string.Empty;

        StartCoroutine(ExpandGoldNumRect());
    }

    /// <summary>
    /// Waits a frame before reading goldNum's width, then makes the parent rect 28 units wider with
    /// its height unchanged. For example, a 60-unit-wide number gives an 88-unit rect.
    /// </summary>
    IEnumerator ExpandGoldNumRect()
    {
        yield return null;
        goldNumRect.sizeDelta = new Vector2(goldNum.sizeDelta.x + 28, goldNumRect.sizeDelta.y);
    }

    public void HideWithBack()
    {
        if (!canClose)
        {
            return;
        }
        singleBack.SetActive(false);
        rechargeContent.SetActive(false);
    }

    /// <summary>
    /// Keeps the panel open until BuyGoldSuccess, addVideo2 or show sets canClose again. The
    /// recharging tip goes through the current scene's manager.
    /// </summary>
    public void CanNotClose() {
        canClose = false;
        if (isInHome)
        {
            ChoseTipManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
        }
        else {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
        }
    }

    public override void CloseIndex()
    {
        if (!canClose)
        {
            return;
        }
        rechargeContent.SetActive(false);
    }

    public override void ResetLangContext()
    {
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
    }

    public void BuyGoldSuccess(int addGold)
    {
        // Gold is added first. Map 1's status is set through LockedDituStatus only while its
        // stored status is below 1, so repeated purchases leave it alone.
        PrefsUtil.AddGoldLuoboNum(addGold);
        if (PrefsUtil.GetDituStatus(1) < 1)
        {
            PrefsUtil.LockedDituStatus(1);
        }
        RecountGoldNum();
        // In the home scene, only the home gold display and the sound update. Inside a level, the
        // ad tip rechecks whether gold is now sufficient.
        if (isInHome)
        {
            SelectManager.instance.ResetGoldNum();
            ChoseTipManager.instance.PlayGoldSound();
        }
        else {
            LookAdTipManager.instance.CheckGoldLuoboEnough();
            PeoplePlayer.instance.peopleSound.PlayOpenPackage();
            //第一次购买金币成功显地图
            if (GameData.gameLevel == 1)
            {
                if (LookAdType.BuyDituMap.Equals(LookAdTipManager.instance.adType))
                {
                    LookAdTipManager.instance.CloseTip();
                    DituManager.instance.ForEverBuyDitu();
                }
                else
                {
                    DituManager.instance.FirstRechargeLockDitu();
                }
            }
        }
        // Set last, so the panel stays unclosable until every step above has run.
        canClose = true;
    }

    public void BuyGoldFail()
    {
        // A failed purchase reveals the reward hint object and falls back to offering a video.
        firstBloodObj.SetActive(true);
        addVideo2();
    }

    public void setButtons(GameObject ft)
    {
        // GetComponentsInChildren without includeInactive returns only active transforms,
        // including the root. Items hidden on an earlier open are skipped and stay hidden.
        Transform[] list = ft.gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < list.Length; i++)
        {
            Transform childItem = list[i];
            // Matching is by exact object name, so renaming these children in the prefab stops the
            // rewrite. Hiding the four numbered items leaves RechargeItem as the only offer.
            if (childItem.name.Equals("RechargeItem (1)") || childItem.name.Equals("RechargeItem (2)") || childItem.name.Equals("RechargeItem (3)") || childItem.name.Equals("RechargeItem (4)"))
            {
                childItem.gameObject.SetActive(false);
            }
            if (childItem.name.Equals("RechargeItem"))
            {
                // The remaining item is resized and needs at least two Text children. The first
                // shows 10, the amount show grants, and the second a video-unlock label.
                childItem.GetComponent<RectTransform>().offsetMax = new Vector2(150, 100);
                childItem.GetComponentsInChildren<Text>()[0].text = "10";
                childItem.GetComponentsInChildren<Text>()[1].text = "视频解锁";
            }
            if (childItem.name.Equals("Title"))
            {
                childItem.GetComponent<Text>().text = "商店";
            }
        }
    }

    //插视频
    public void addVideo2()
    {
        // Reaches the current activity through Unity's Android bridge and calls its addVideo with
        // a string tag. It then shows the recharging tip in the current scene and allows closing
        // again.
        AndroidJavaObject jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jo.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("addVideo", new object[] { "RechargeManager_doComplete2_s" });

        if (isInHome)
        {
            if (Application.platform.Equals(RuntimePlatform.Android))
            {
                ChoseTipManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
            }
            else
            {
                ChoseTipManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
            }
        }
        else
        {
            if (Application.platform.Equals(RuntimePlatform.Android))
            {
                GMManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
            }
            else
            {
                GMManager.instance.ShowText(LangUtil.GetValue(LangKey.Recharging), 2);
            }
        }
        canClose = true;
    }

    //java层调用的回调函数
    public void doComplete2(string s)
    {
        AndroidJavaObject jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = jo.GetStatic<AndroidJavaObject>("currentActivity");
        // Sends a fixed message to the activity's test method before the reward is granted.
        currentActivity.Call<string>("test", new object[] { "观看视频成功,获取奖励" });
        show();
    }

    public void show()
    {
        // Grants 10 gold through BuyGoldSuccess, which also refreshes the gold label and
        // re-enables closing. A purchase-success tip is then shown in the current scene.
        BuyGoldSuccess(10);
        if (isInHome)
        {
            if (Application.platform.Equals(RuntimePlatform.Android))
            {
                ChoseTipManager.instance.ShowText("购买成功", 2);
            }
            else
            {
                ChoseTipManager.instance.ShowText("购买成功", 2);
            }
        }
        else
        {
            if (Application.platform.Equals(RuntimePlatform.Android))
            {
                GMManager.instance.ShowText("购买成功", 2);
            }
            else
            {
                GMManager.instance.ShowText("购买成功", 2);
            }
        }
        canClose = true;
    }
}
