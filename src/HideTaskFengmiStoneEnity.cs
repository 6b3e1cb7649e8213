/*
 * Handles a stone where flowers are placed to draw bees for the TasteOfHoney task. Entry shows its
 * buttons only when no flowers are placed, the bees have not gone and the hive has no honey.
 * PutFollow spends three ShuihuluHua and starts the giving animation. After one second it shows
 * the flowers and tells fengmiWupi to send the bees.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HideTaskFengmiStoneEnity : MonoBehaviour
{
    public HideTaskFengmiWupi fengmiWupi;

    public GameObject buttons;

    public GameObject flowObjs;

    private void OnTriggerEnter(Collider collider)
    {
        // These checks keep the buttons hidden while a cycle is running, so flowers cannot be
        // placed twice; the task must also be past stage 0.
        if (!flowObjs.activeSelf && !fengmiWupi.mifengGo && !fengmiWupi.fengcao.canCaijiFengmi && Tags.Player.Equals(collider.tag))
        {
            int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.TasteOfHoney);
            if (taskEnd > 0)
            {
                buttons.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag))
        {
            // Hides the buttons on any player exit, even if entry never showed them.
            buttons.SetActive(false);
        }
    }

    public void LookDetail()
    {
        if (Language.Chinese.Equals(GameData.lang))
        {
            LookTextManager.instance.ShowLookText("花放这应该会吸引到蜜蜂");
        }
        else if (Language.ChineseFt.Equals(GameData.lang))
        {
            LookTextManager.instance.ShowLookText("花放這應該會吸引到蜜蜂");
        }
        else
        {
            LookTextManager.instance.ShowLookText("Put the flower here, it will attract the bees.");
        }
    }

    /// <summary>
    /// Needs 3 ShuihuluHua in the pack or the camp nearby; nothing is removed if fewer are held.
    /// </summary>
    public void PutFollow()
    {
        Dictionary<Wuping, int> needs = new Dictionary<Wuping, int>();
        needs.Add(Wuping.ShuihuluHua, 3);
        // Proceeds only when CheckIfLoseCailiao returns false; the buttons are hidden at once so a
        // second press cannot spend flowers again.
        if (!HandWupingManager.instance.CheckIfLoseCailiao(needs))
        {
            PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.ShuihuluHua);
            HandWupingManager.instance.RemoveHandAndYingdiCailiao(needs);
            PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
            Dictionary<Wuping, int> cost = new Dictionary<Wuping, int>();
            cost.Add(Wuping.ShuihuluHua, 3);
            LookDetailNewManager.instance.CostWuping(cost);
            buttons.SetActive(false);
            StartCoroutine(EndPutFollow());
        }
    }

    public void HideFollow()
    {
        flowObjs.SetActive(false);
    }

    private IEnumerator EndPutFollow()
    {
        yield return new WaitForSeconds(1f);
        // Showing flowers here also makes later entries skip the buttons until HideFollow hides
        // them.
        flowObjs.SetActive(true);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        fengmiWupi.SetMifengGo();
    }
}
