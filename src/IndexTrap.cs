/*
 * Lists each trap with the catches it can yield, building the grid once from a fixed map on first
 * open. Later opens only refresh text when the language has changed. Below the grid, Update cycles
 * a tip: it fades in, stays, fades out in its last half second, and is then replaced by the next
 * of three localized tips. ResetLangContext rebuilds those tip strings along with the static
 * labels. Each call to OpenIndex restarts the current tip fully visible with a shorter first
 * period.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class IndexTrap : BaseIndex
{
    public Transform grid;
    public ScrollRect scroRect;
    public Text endTip;

    string prefabObj = "Prefab/Home/IndexTrapItem";
    public LangTextCls[] langTexts;

    List<IndexTrapItem> items = new List<IndexTrapItem>();
    /// <summary>
    /// The key is the trap and the value is the items its entry shows as catches; entries are
    /// created in the dictionary's enumeration order.
    /// </summary>
    Dictionary<Wuping, Wuping[]> trapMap = new Dictionary<Wuping, Wuping[]>()
    {
        {  Wuping.SmallBirdTrap, new Wuping[]{ Wuping.BirdObject, Wuping.LaoshuObj } },
        {  Wuping.BigBirdTrap, new Wuping[]{ Wuping.BirdObject, Wuping.SanjiBirdObj, Wuping.HainiaoObj, Wuping.YeyaObj } },
        {  Wuping.SmallWaterTrap, new Wuping[]{ Wuping.LittleFishMeat,Wuping.ShrimpMeat,Wuping.HaixiaFresh,Wuping.PangxieFresh, Wuping.HuangshanFresh } },
        { Wuping.XiaTrap, new Wuping[]{ Wuping.ShrimpMeat, Wuping.XiaolongxiaFresh, Wuping.HuangshanFresh } },
        {  Wuping.BigWaterTrap, new Wuping[]{ Wuping.LittleFishMeat,  Wuping.FishMeatFresh, Wuping.SeaLuyuFresh, Wuping.DalongxiaFresh, Wuping.JiayuFresh, Wuping.NianyuFresh } },
        {  Wuping.StoneTrap, new Wuping[]{ Wuping.TuziObj, Wuping.LaoshuObj, Wuping.SijiaosheObj } },
        {  Wuping.BigAnimalTrap, new Wuping[]{ Wuping.PigObj, Wuping.SanjiBirdObj, Wuping.HainiaoObj, Wuping.TuziObj } },
        {  Wuping.YeziTrap, new Wuping[]{ Wuping.YezixieFresh } }
    };

    /// <summary>
    /// Filled by ResetLangContext; tipCount indexes it and tipPlayTime counts down the seconds left
    /// for the current tip.
    /// </summary>
    string[] endTipStrs;
    int tipCount;
    float tipPlayTime = 8;

    void Update()
    {
        if (tipPlayTime > 0)
        {
            tipPlayTime -= Time.deltaTime;
            // While more than 0.5 s remain, alpha rises by 2 per second, so a tip at alpha 0 is
            // fully shown after 0.5 s. In the last 0.5 s it falls back toward 0 at the same rate.
            if (tipPlayTime > 0.5f)
            {
                if (endTip.color.a < 1)
                {
                    endTip.color = new Color(1f, 1f, 1f, endTip.color.a + Time.deltaTime * 2);
                }
            }
            else
            {
                if (endTip.color.a > 0)
                {
                    endTip.color = new Color(1f, 1f, 1f, endTip.color.a - Time.deltaTime * 2);
                }
            }
            // Example: with three tips and tipCount 2, the count becomes 3 and wraps to 0, and the
            // first tip starts a new 8-second period.
            if (tipPlayTime <= 0)
            {
                tipCount++;
                if (tipCount >= endTipStrs.Length)
                {
                    tipCount = 0;
                }
                endTip.text = endTipStrs[tipCount];
                tipPlayTime = 8;
            }
        }
    }

    public override void OpenIndex()
    {
        // Each open restarts the current tip at full alpha with 5 s left, so it stays about 4.5 s
        // before fading.
        endTip.color = new Color(1f, 1f, 1f, 1);
        tipPlayTime = 5;
        if (hasOpen)
        {
            if (!GameData.lang.Equals(lastLang))
            {
                lastLang = GameData.lang;
                ResetLangContext();
                if (items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        item.ShowTrapText();
                    }
                }
            }

            gameObject.SetActive(true);
            return;
        }

        foreach (var item in trapMap)
        {
            GameObject gameItem = PrefabUtil.ProducePrefab(prefabObj);
            gameItem.transform.SetParent(grid);
            gameItem.transform.localScale = new Vector3(1, 1, 1);
            gameItem.GetComponent<IndexTrapItem>().ShowTrap(item.Key, item.Value);
            items.Add(gameItem.GetComponent<IndexTrapItem>());
        }
        ResetLangContext();
        lastLang = GameData.lang;
        hasOpen = true;
        gameObject.SetActive(true);
        StartCoroutine(LazySelectTop());
    }

    IEnumerator LazySelectTop()
    {
        yield return null;
        scroRect.normalizedPosition = new Vector2(0, 1);
    }

    public override void CloseIndex()
    {
        this.gameObject.SetActive(false);
    }

    public override void ResetLangContext()
    {
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }

        endTipStrs = new string[]{
            LangUtil.GetValue(LangKey.HomeTrapTip1),
            LangUtil.GetValue(LangKey.HomeTrapTip2),
            LangUtil.GetValue(LangKey.HomeTrapTip3)
        };
        // Keeps tipCount in range if the new array is shorter, then shows the current tip at once
        // instead of waiting for the next cycle.
        if (tipCount >= endTipStrs.Length)
        {
            tipCount = 0;
        }
        endTip.text = endTipStrs[tipCount];
    }
}
