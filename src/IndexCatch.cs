/*
 * Runs a two-tab home panel. The first tab is static content. The second tab fills a scrolling
 * grid with one row per catchMap entry, and a caption below it cycles through two localized tips
 * with a fade. OpenIndex always lands on the first tab and restarts the caption timer.
 * ShowContent2 builds the rows only on its first call, guarded by hasOpen2. On reopen, a change of
 * GameData.lang against lastLang makes ResetLangContext reload the labels and tips, and each built
 * row reloads its own name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class IndexCatch : BaseIndex
{
    public Transform grid;

    public ScrollRect scroRect;

    public Text endTip;

    string prefabObj = "Prefab/Home/IndexCatchItem";

    public LangTextCls[] langTexts;

    /// <summary>
    /// Holds the rows built by ShowContent2 so that a later language change can refresh each row's
    /// name without rebuilding it.
    /// </summary>
    List<IndexCatchItem> items = new List<IndexCatchItem>();

    //t -> 诱饵 食饵 陷阱 引诱
    Dictionary<Wuping, int[]> catchMap = new Dictionary<Wuping, int[]>()
    {
        {Wuping.FrogObject, new int[] { 1, 1, 1, 1} },
        {Wuping.FishMeatFresh, new int[] { 0, 1, 0, 1} },
        {Wuping.BirdObject, new int[] { 0, 0, 1, 0} },
        {Wuping.TuziObj, new int[] { 0, 1, 1, 0} },

        {Wuping.SijiaosheObj, new int[] { 1, 0, 0, 0} },
        {Wuping.YezixieFresh, new int[] { 0, 1, 1, 0} },
        {Wuping.SeaLuyuFresh, new int[] { 0, 1, 0, 1} },
        {Wuping.PangxieFresh, new int[] { 1, 1, 1, 1} },
        {Wuping.DalongxiaFresh, new int[] { 0, 1, 0, 1} },
        {Wuping.NianyuFresh, new int[] { 0, 1, 0, 1} },
        {Wuping.YeyaObj,new int[]{0,0,1,0}}
    };

    /// <summary>
    /// Filled by ResetLangContext with exactly two tip texts. Update and ResetLangContext both wrap
    /// tipCount, so it stays at 0 or 1.
    /// </summary>
    string[] endTipStrs;

    int tipCount;

    /// <summary>
    /// Seconds left for the current tip. Update uses it both as the fade clock and as the trigger
    /// to switch tips.
    /// </summary>
    float tipPlayTime = 8;

    public Image menuObj1;
    public Image menuObj2;
    public GameObject contentObj1;
    public GameObject contentObj2;

    /// <summary>
    /// Each cycle lasts 8 seconds. Alpha moves by 2 per second, so a tip starting at alpha 0 is
    /// fully visible after 0.5 s. It stays visible until 0.5 s remain, then drops from 1 to 0 in
    /// that last half second. The timer is reset to 8 whenever it reaches zero, so the cycle
    /// repeats for as long as the panel is active.
    /// </summary>
    private void Update()
    {
        if (tipPlayTime > 0)
        {
            tipPlayTime -= Time.deltaTime;

            if (tipPlayTime > 0.5f)
            {
                if (endTip.color.a < 1)
                {
                    endTip.color = new Color(1, 1, 1, endTip.color.a + Time.deltaTime * 2);
                }
            }
            else {
                if (endTip.color.a > 0)
                {
                    endTip.color = new Color(1, 1, 1, endTip.color.a - Time.deltaTime * 2);
                }
            }

            if (tipPlayTime <= 0)
            {
                // Moves to the next tip and wraps to index 0 after the last one, so with two
                // strings the sequence is 0, 1, 0, 1.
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


    public override void OpenIndex() {
        // Reopening shows the current tip at full alpha and gives it 5 s instead of 8. It
        // therefore stays for 4.5 s before it starts fading out.
        endTip.color = new Color(1, 1, 1, 1);
        tipPlayTime = 5;
        if (hasOpen)
        {
            // Only a language change since the last open triggers a reload. Built rows keep their
            // icons and flags and just fetch their names again.
            if (!GameData.lang.Equals(lastLang)) {
                lastLang = GameData.lang;
                ResetLangContext();
                if (items.Count > 0) {
                    foreach (IndexCatchItem item in items) {
                        item.ShowCatchText();
                    }
                }
            }
            // Every open resets the panel to the first tab, which also plays the click sound.
            ShowContent1();
            gameObject.SetActive(true);
        }
        else {
            ResetLangContext();
            lastLang = GameData.lang;
            hasOpen = true;
            ShowContent1();
            gameObject.SetActive(true);
            
        }
    }

    bool hasOpen2;

    /// <summary>
    /// Waits one frame so the rows just added to grid are laid out first, then scrolls to the top
    /// (normalized y of 1).
    /// </summary>
    IEnumerator LazySelectTop() {
        yield return null;
        scroRect.normalizedPosition = new Vector2(0, 1);
    }

    public override  void CloseIndex() {
        gameObject.SetActive(false);
    }

    public void ShowContent1() {
        // The selected tab takes the darker tint and the other tab a grey, both at alpha 0.87.
        // ShowContent2 swaps the two.
        menuObj1.color = new Color(0.16f, 0.24f, 0, 0.87f);
        menuObj2.color = new Color(0.63f, 0.63f, 0.63f, 0.87f);
        contentObj1.SetActive(true);
        contentObj2.SetActive(false);

        SelectManager.instance.PlayBtnClickSound();
    }

    public void ShowContent2() {
        menuObj2.color = new Color(0.16f, 0.24f, 0, 0.87f);
        menuObj1.color = new Color(0.63f, 0.63f, 0.63f, 0.87f);

        SelectManager.instance.PlayBtnClickSound();
        if (hasOpen2)
        {
            contentObj2.SetActive(true);
            contentObj1.SetActive(false);
        }
        else {
            // Runs once. Each catchMap entry becomes a row whose four flags switch that row's
            // marks. For example, TuziObj {0,1,1,0} shows only the second and third marks.
            foreach (KeyValuePair<Wuping, int[]> kvp in catchMap) {
                GameObject itemObj = PrefabUtil.ProducePrefab(prefabObj);
                itemObj.transform.SetParent(grid);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.GetComponent<IndexCatchItem>().ShowCatch(kvp.Key, kvp.Value);
                items.Add(itemObj.GetComponent<IndexCatchItem>());
            }
            StartCoroutine(LazySelectTop());
            contentObj2.SetActive(true);
            contentObj1.SetActive(false);
            hasOpen2 = true;
        }
    }

    public override void ResetLangContext()
    {
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
        // Rebuilt on every language change. tipCount is clamped afterwards so the shown index
        // stays inside the new array.
        endTipStrs = new string[] { LangUtil.GetValue(LangKey.HomeCatchTip1), LangUtil.GetValue(LangKey.HomeCatchTip2)};
        if (tipCount >= endTipStrs.Length)
        {
            tipCount = 0;
        }
        endTip.text = endTipStrs[tipCount];
    }

}
