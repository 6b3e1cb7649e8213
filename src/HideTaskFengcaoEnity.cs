/*
 * Handles a hive for the TasteOfHoney hidden task. The player's first entry at stage 0 moves the
 * task to 1 and shows a remark. After FengmiCome makes honey available, entry shows the collect
 * buttons. StartCaiji checks the requirements, then spends resources and starts the collect
 * animation. One second later EndCaiji gives one Fengmi and moves the task from 1 to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HideTaskFengcaoEnity : MonoBehaviour
{
    /// <summary>
    /// Set by FengmiCome and cleared as soon as collecting starts, so each FengmiCome allows one
    /// collection; HideTaskFengmiStoneEnity also reads it to keep its own buttons hidden.
    /// </summary>
    public bool canCaijiFengmi;

    public GameObject fengmiObj;

    public GameObject buttons;

    private void OnTriggerEnter(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag))
        {
            int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.TasteOfHoney);
            // An entry at stage 0 only advances the task, so no buttons show on that entry even if
            // honey is available.
            if (taskEnd == 0)
            {
                HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.TasteOfHoney, 1);
                if (Language.Chinese.Equals(GameData.lang))
                {
                    LookTextManager.instance.ShowLookText("一个蜂巢...");
                }
                else if (Language.ChineseFt.Equals(GameData.lang))
                {
                    LookTextManager.instance.ShowLookText("一個蜂巢...");
                }
                else
                {
                    LookTextManager.instance.ShowLookText("A hive...");
                }
            }
            else if (canCaijiFengmi)
            {
                buttons.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag) && canCaijiFengmi)
        {
            buttons.SetActive(false);
        }
    }

    public void FengmiCome()
    {
        canCaijiFengmi = true;
        fengmiObj.SetActive(true);
    }

    public void StartCaiji()
    {
        // The checks run in order, and the first one that fails shows its message and nothing is
        // spent: pack space, then the high tool, then fire, then tili of at least 40.
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
        }
        else if (!ToolDefaultManager.instance.highTool.gameObject.activeSelf)
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.NeedHighTool);
        }
        else if (PeoplePlayer.instance.lastMyFire == null && !ToolManager.instance.toolHuoba.IfHuobaFire())
        {
            if (Language.Chinese.Equals(GameData.lang))
            {
                LookTextManager.instance.ShowLookText("没有火我会被蛰的");
            }
            else if (Language.ChineseFt.Equals(GameData.lang))
            {
                LookTextManager.instance.ShowLookText("沒有火我會被蟄的");
            }
            else
            {
                LookTextManager.instance.ShowLookText("I will be attacked without fire.");
            }
        }
        else if (HealthManager.instance.myTiliNum < 40f)
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
        }
        else
        {
            ToolDefaultManager.instance.highTool.CutStone(8);
            HealthManager.instance.CostTineng(2, 30f, false);
            PeoplePlayer.instance.ShowDefaultTool(4);
            PeoplePlayer.instance.ToCaiji();
            PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
            buttons.SetActive(false);
            // Cleared at once, so leaving and re-entering during the 1-second wait does not bring
            // the buttons back.
            canCaijiFengmi = false;
            StartCoroutine(EndCaiji());
        }
    }

    private IEnumerator EndCaiji()
    {
        yield return new WaitForSeconds(1f);
        PeoplePlayer.instance.HideDefaultTool();
        PeoplePlayer.instance.ToIdle();
        fengmiObj.SetActive(false);
        HandWupingManager.instance.AddHandThing(Wuping.Fengmi, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.Fengmi, 1);
        int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.TasteOfHoney);
        // Advances only from stage 1; collections at later stages just add the item.
        if (taskEnd == 1)
        {
            HideTaskManager.instance.SetTaskToEnd(HideTask.TasteOfHoney, 2);
        }
    }
}
