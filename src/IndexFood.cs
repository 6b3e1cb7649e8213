/*
 * Shows a scrolling list of foods, built once on first open from Constants.foodParam. Entries that
 * are values of cookMap or boxMap, or keys of cookFoodTypeMap, are left out. Later opens reuse the
 * rows. When GameData.lang differs from lastLang, they reload the static labels and each row's
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class IndexFood : BaseIndex
{
    public Transform grid;

    public ScrollRect scroRect;

    string prefabObj = "Prefab/Home/IndexFoodItem";

    List<IndexFoodItem> items = new List<IndexFoodItem>();

    public LangTextCls[] langTexts;

	
	public override void OpenIndex () {
        if (hasOpen)
        {
            if (!GameData.lang.Equals(lastLang)) {
                lastLang = GameData.lang;
                ResetLangContext();
                foreach (IndexFoodItem item in items) {
                    item.ShowWupingText();
                }
            }
            gameObject.SetActive(true);
        }
        else {
            foreach (KeyValuePair<Wuping, float[]> kvp in Constants.foodParam)
            {
                // Because of these three checks, a food listed in any of the maps never gets a
                // row, even though it has food parameters.
                if (Constants.cookMap.ContainsValue(kvp.Key)) {
                    continue;
                }
                if (Constants.cookFoodTypeMap.ContainsKey(kvp.Key)) {
                    continue;
                }
                if (Constants.boxMap.ContainsValue(kvp.Key))
                {
                    continue;
                }
                GameObject itemObj = PrefabUtil.ProducePrefab(prefabObj);
                itemObj.transform.SetParent(grid);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.GetComponent<IndexFoodItem>().ShowFood(kvp.Key);
                items.Add(itemObj.GetComponent<IndexFoodItem>());
            }
            // The labels are set after the rows are built. The rows have already fetched their
            // names inside ShowFood.
            ResetLangContext();
            lastLang = GameData.lang;
            hasOpen = true;
            gameObject.SetActive(true);

            // The scroll reset is deferred one frame so it acts on the grid after the new rows
            // have been laid out.
            StartCoroutine(LazySelectTop());
        }
	}

    IEnumerator LazySelectTop()
    {
        yield return null;
        scroRect.normalizedPosition = new Vector2(0, 1);
    }

    public override  void CloseIndex()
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
