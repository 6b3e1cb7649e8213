/*
 * Lists every entry of BuildUtil.tinengSpriteMap as an IndexTinengItem in a scroll view. Items are
 * built once, on the first OpenIndex, in the map's enumeration order, and are kept. Later opens
 * only refresh texts when GameData.lang differs from lastLang, then show the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IndexTineng : BaseIndex
{
    public Transform grid;
    public ScrollRect scroRect;

    public LangTextCls[] langTexts;

    private string prefabObj = "Prefab/Home/IndexTinengItem";

    /// <summary>
    /// Held for language refreshes; it is never cleared because the items are built only once.
    /// </summary>
    private List<IndexTinengItem> items = new List<IndexTinengItem>();

    public override void OpenIndex()
    {
        if (hasOpen)
        {
            //语言发生变化，需重新渲染
            if (!GameData.lang.Equals(lastLang))
            {
                lastLang = GameData.lang;
                ResetLangContext();

                foreach (IndexTinengItem item in items)
                {
                    item.ShowTinengText();
                }
            }
            gameObject.SetActive(true);
            return;
        }
        
        // Only the map's keys are used; each key is the id passed to its item.
        foreach (KeyValuePair<int, string[]> dic in BuildUtil.tinengSpriteMap)
            {
                GameObject itemObj = PrefabUtil.ProducePrefab(prefabObj);
                itemObj.transform.SetParent(grid);

                itemObj.transform.localScale = new Vector3(1, 1, 1);

                itemObj.GetComponent<IndexTinengItem>().ShowTineng(dic.Key);

                items.Add(itemObj.GetComponent<IndexTinengItem>());
            }
        
        ResetLangContext();
        lastLang = GameData.lang;
        hasOpen = true;
        gameObject.SetActive(true);
        // Scrolls to the top one frame later, after layout; this happens on first open only.
        StartCoroutine(LazySelectTop());
    }
    private IEnumerator LazySelectTop()
    {
        yield return null;
        scroRect.normalizedPosition = new Vector2(0, 1);
    }

    public override void CloseIndex()
    {
        gameObject.SetActive(false);
    }
    public override void ResetLangContext()
    {
        for (int i = 0; i < langTexts.Length; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
    }
}
