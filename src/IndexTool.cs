/*
 * Builds a scrollable grid of tool entries from a fixed list of build items the first time the
 * panel opens, and keeps a reference to each entry. Later opens skip the build and only reactivate
 * the panel. If the game language differs from the one last applied, they also refresh the static
 * labels and every entry's text. After the first build, the scroll view is moved to the top one
 * frame later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class IndexTool : BaseIndex
{
    public Transform grid;
    public ScrollRect scroRect;
    public LangTextCls[] langTexts;


    string prefabObj = "Prefab/Home/IndexToolItem";
    List<IndexToolItem> items = new List<IndexToolItem>();

    /// <summary>
    /// The order of this array is the display order, with one grid item per entry.
    /// </summary>
    BuildThing[] btList = new BuildThing[] {
        BuildThing.Fire,
        BuildThing.HandFire,
        BuildThing.GreenHouse,
        BuildThing.StoneHouse,
        BuildThing.YunshanLeafHouse,
        BuildThing.Guolvqi,
        BuildThing.Lubiao,
        BuildThing.StoneKnife,
        BuildThing.StoneAx,
        BuildThing.Wadiqi,
        BuildThing.HighTool,
        BuildThing.BambooFork,
        BuildThing.Gong,
        BuildThing.Arrow,
        BuildThing.SmallWaterTrap,
        BuildThing.SmallBirdTrap,
        BuildThing.XiaTrap,
        BuildThing.BigWaterTrap,
        BuildThing.BigBirdTrap,
        BuildThing.StoneTrap,
        BuildThing.BigAnimalTrap,
        BuildThing.YeziTrap,
        BuildThing.ShuLine,
        BuildThing.BambooBox,
        BuildThing.ShupiBox
    };

	public override void OpenIndex ()
	{
        // The grid is built only once; reopening reuses the existing items, so entries are never
        // duplicated.
        if (hasOpen)
        {
            if (!GameData.lang.Equals(lastLang))
            {
                lastLang = GameData.lang;
                ResetLangContext();
                foreach (var item in items)
                {
                    item.ShowToolText();
                }
            }

            gameObject.SetActive(true);
            return;
        }
        // SetParent keeps the world scale, so the local scale is reset to 1 to match the grid. The
        // entry then sets its own icon and text for its build item.
        for (int i = 0; i < btList.Length; i++)
        {
            GameObject item = PrefabUtil.ProducePrefab(prefabObj);
            item.transform.SetParent(grid);
            item.transform.localScale = new Vector3(1, 1, 1);
            item.GetComponent<IndexToolItem>().ShowTool(btList[i]);
            items.Add(item.GetComponent<IndexToolItem>());
        }
        ResetLangContext();
        lastLang = GameData.lang;
        hasOpen = true;
        gameObject.SetActive(true);
        StartCoroutine(LazySelectTop());
	}

    IEnumerator LazySelectTop()
    {
        // Waits one frame so the position is set after the newly added items are in the grid; (0,
        // 1) is the top of the content.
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
    }
}
