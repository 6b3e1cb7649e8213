/*
 * Drives the action buttons of the play screen for dropping, building, throwing, the fire-related
 * buttons and skipping the night. Each action switches its own buttons on or off and tells
 * PeoplePlayer and MoveControl which phase the player is in, so movement is frozen while a drop or
 * build is being placed and comes back when it finishes or is cancelled. The actionId field is
 * shared state: ShowHuobaBtn refuses while it is above zero, so the fire buttons stay hidden for a
 * whole drop or build and return only after a finish or cancel method sets it back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ActionManager : MonoBehaviour
{

    public static ActionManager instance;
    /// <summary>
    /// 0 when idle, 1 while dropping, 2 while building; only ShowHuobaBtn reads it.
    /// </summary>
    private int actionId = 0;
    public GameObject dropBtn;
    public GameObject dropNotBtn;
    public GameObject dropOkBtn;
    public GameObject buildNotBtn;
    public GameObject buildOkBtn;
    //投掷
    public GameObject throwBtn;
    public GameObject buildFireBtn;
    /// <summary>
    /// Material indicators for building a fire, refreshed by the ReCount methods.
    /// </summary>
    public NeedCailiaoEnity[] needCailiaos;
    public GameObject resetHuobaBtn;
    public GameObject fastPlayBtn;
    public GameObject fastPlayCancelBtn;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    //放置医药
    public void ShowDropBtn()
    {
        // Marks a drop in progress, which keeps ShowHuobaBtn from bringing the fire buttons back
        // until DropFinished.
        actionId = 1;
        dropBtn.SetActive(true);
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            HideHuobaBtn();
        }
    }

    public void Drop()
    {
        // Enters placement mode: the confirm and cancel buttons replace the drop button, and
        // movement stays frozen until DropNot or DropFinished.
        PeoplePlayer.instance.ToReadyDrop();
        dropBtn.SetActive(false);
        dropNotBtn.SetActive(true);
        dropOkBtn.SetActive(true);
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            HideHuobaBtn();
        }
        MoveControl.instance.Disable();
    }

    public void DropNot()
    {
        // Cancelling returns to the state after ShowDropBtn: actionId stays 1 and the drop button
        // comes back, so the fire buttons stay hidden.
        PeoplePlayer.instance.ToNotDrop();
        dropBtn.SetActive(true);
        dropNotBtn.SetActive(false);
        dropOkBtn.SetActive(false);
        MoveControl.instance.Active();
    }

    public void DropOk()
    {
        // On success the cancel button stays visible while the drop runs; on failure a localized
        // message is shown and nothing else changes.
        if (PeoplePlayer.instance.CheckCanDrop())
        {
            PeoplePlayer.instance.ToDoingDrop();
            dropBtn.SetActive(false);
            dropOkBtn.SetActive(false);
        }
        else
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.CanNotPutThere));
        }
    }

    public void DropFinished()
    {
        // Must be reset before the ShowHuobaBtn call below, which returns early while actionId is
        // above zero.
        actionId = 0;
        dropBtn.SetActive(false);
        dropNotBtn.SetActive(false);
        dropOkBtn.SetActive(false);
        MoveControl.instance.Active();
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            ShowHuobaBtn();
        }
    }

    //建造
    public void Build()
    {
        // Set before HideThrowBtn, because that call may invoke ShowHuobaBtn, which now returns
        // early instead of switching the fire buttons on.
        actionId = 2;
        buildNotBtn.SetActive(true);
        buildOkBtn.SetActive(true);
        HideThrowBtn();
        MoveControl.instance.Disable();
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            HideHuobaBtn();
        }
    }

    public void BuildNot()
    {
        // Reset first so the ShowHuobaBtn call below is not blocked.
        actionId = 0;
        buildNotBtn.SetActive(false);
        buildOkBtn.SetActive(false);
        PeoplePlayer.instance.ToNotBuild();
        MoveControl.instance.Active();
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            ShowHuobaBtn();
        }
    }

    public void BuildOk()
    {
        // Buildings use the same placement check as drops; only the confirm button hides, so
        // cancel stays available.
        if (PeoplePlayer.instance.CheckCanDrop())
        {
            PeoplePlayer.instance.ToDoingBuild();
            buildOkBtn.SetActive(false);
        }
        else
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.CanNotPutThere));
        }
    }

    public void BuildFinished()
    {
        actionId = 0;
        buildNotBtn.SetActive(false);
        buildOkBtn.SetActive(false);
        MoveControl.instance.Active();
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            ShowHuobaBtn();
        }
    }
    //投掷
    public void ShowThrowBtn()
    {
        throwBtn.SetActive(true);
        // While a fire is lit, showing the throw button hides the fire buttons, and HideThrowBtn
        // gives them back.
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            HideHuobaBtn();
        }
    }
    public void HideThrowBtn()
    {
        throwBtn.SetActive(false);
        if (ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            ShowHuobaBtn();
        }
    }

    public void ShowHuobaBtn()
    {
        // Any one of these guards keeps the buttons hidden: level 0 (set by
        // ToGameManager.ToTrainGame), a stone or the IfZuziHand item in hand, or a drop or build
        // in progress.
        if (GameData.gameLevel == 0)
        {
            return;
        }
        if (ToolManager.instance.toolStone.IfStoneHand())
        {
            return;
        }
        if (ToolManager.instance.toolZuzi.IfZuziHand())
        {
            return;
        }
        if (actionId > 0)
        {
            return;
        }
        buildFireBtn.SetActive(true);
        resetHuobaBtn.SetActive(true);
        // Recounts now that the buttons are visible, since the ReCount methods do nothing while
        // both buttons are hidden.
        ReCountHuobaCailiao();
    }

    public void ReCountHuobaCailiaoBySingle(Wuping wp)
    {
        // Skips the indicator checks while neither fire button is visible; ShowHuobaBtn recounts
        // on show, so changes made while hidden are picked up then.
        if (buildFireBtn.activeSelf || resetHuobaBtn.activeSelf)
        {
            for (int i = 0; i < needCailiaos.Length; i++)
            {
                needCailiaos[i].CheckVisibleBySingle(wp);
            }
        }
    }

    public void ReCountHuobaCailiaoByDetail(Dictionary<Wuping, int> cailiao)
    {
        if (buildFireBtn.activeSelf || resetHuobaBtn.activeSelf)
        {
            for (int i = 0; i < needCailiaos.Length; i++)
            {
                needCailiaos[i].CheckVisibleByCailiao(cailiao);
            }
        }
    }

    public void ReCountHuobaCailiao()
    {
        if (buildFireBtn.activeSelf || resetHuobaBtn.activeSelf)
        {
            for (int i = 0; i < needCailiaos.Length; i++)
            {
                needCailiaos[i].CheckVisible();
            }
        }
    }

    public void HideHuobaBtn()
    {
        buildFireBtn.SetActive(false);
        resetHuobaBtn.SetActive(false);
    }

    public void ResetHuobaTime()
    {
        // Ignored while the player is busy with another action.
        if (PeoplePlayer.instance.DoingSomething())
        {
            return;
        }
        ToolManager.instance.ResetHuobaTime();
    }

    public void BuildNewFire()
    {
        // Checked before the busy check, so the rain image shows even while the player is doing
        // something; a weather level above 1 blocks lighting.
        if (WeatherManager.instance.level > 1f)
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.WeatherRain);
            return;
        }

        if (PeoplePlayer.instance.DoingSomething())
        {
            return;
        }
        ToolManager.instance.BuildNewFire();
    }

    public void ShowFastPlayBtn()
    {
        // Only offered when DayManager reports type 2; the cancel button is shown and hidden
        // together with the fast-play button.
        if (DayManager.instance.currentType == 2)
        {
            fastPlayBtn.SetActive(true);
            fastPlayCancelBtn.SetActive(true);
        }
    }

    public void HideFastPlayBtn()
    {
        // Only the fast-play button's state is checked, but both buttons are hidden together.
        if (fastPlayBtn.activeSelf)
        {
            fastPlayBtn.SetActive(false);
            fastPlayCancelBtn.SetActive(false);
        }
    }

    public void FastPlay()
    {
        // Refused while inDangerNum is above zero; otherwise the night-to-day tip opens instead of
        // skipping time directly.
        if (PeoplePlayer.instance.inDangerNum > 0)
        {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.BeSeeByDangerAnimal), 4);
            return;
        }

        LookAdTipManager.instance.OpenNightToDayTip();
    }
    public void SureFastPlay()
    {
        // The day type is checked again here; outside type 2 the buttons are simply hidden.
        if (DayManager.instance.currentType == 2)
        {
            float leftNight = DayManager.instance.GetLeftNightTime();
            // The same remaining night time, say 120, goes to the day, health, FastPlayHuoba and
            // fire calls so all advance by one amount; nothing advances if no night is left or
            // HealthManager refuses.
            if (leftNight > 0 && HealthManager.instance.IfCanFastPlay(leftNight))
            {
                DayManager.instance.FastPlayDayTime(leftNight);
                HealthManager.instance.FastPlayHealth(leftNight);
                ToolManager.instance.FastPlayHuoba(leftNight);
                FireManager.instance.FastPlay(leftNight);
            }
        }
        // Hidden whether or not time was skipped.
        fastPlayBtn.SetActive(false);
        fastPlayCancelBtn.SetActive(false);
    }
}
