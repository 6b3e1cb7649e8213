/*
 * Lists the player's finished tasks in a scroll view. The first OpenIndex loads them from SQLite,
 * creates one IndexTaskItem per task under grid and keeps the items. Later opens reuse that list,
 * refreshing texts only when the language changed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IndexTask : BaseIndex {

    public Transform grid;
    public ScrollRect scroRect;

    public LangTextCls[] langTexts;

    private string prefabObj = "Prefab/Home/IndexTaskItem";

    /// <summary>
    /// Kept so a language change can refresh each row's text without rebuilding the list.
    /// </summary>
    private List<IndexTaskItem> items = new List<IndexTaskItem>();

    public override void OpenIndex()
    {
        if (hasOpen)
        {
            //语言发生变化，需重新渲染
            if (!GameData.lang.Equals(lastLang))
            {
                lastLang = GameData.lang;
                ResetLangContext();

                foreach (IndexTaskItem item in items)
                {
                    item.ShowTaskText();
                }
            }
            gameObject.SetActive(true);
            return;
        }

        List<TaskParam> sqliteFinishTasks = SqliteUtil.ListMyFinishTasks();
        foreach (TaskParam task in sqliteFinishTasks)
        {
            GameObject itemObj = PrefabUtil.ProducePrefab(prefabObj);
            itemObj.transform.SetParent(grid);

            // Scale is reset to 1 because SetParent keeps world scale by default.
            itemObj.transform.localScale = new Vector3(1, 1, 1);

            itemObj.GetComponent<IndexTaskItem>().ShowTask(task);

            items.Add(itemObj.GetComponent<IndexTaskItem>());
        }
        ResetLangContext();
        lastLang = GameData.lang;
        hasOpen = true;
        gameObject.SetActive(true);

        StartCoroutine(LazySelectTop());
    }

    private IEnumerator LazySelectTop() {
        // One frame later, once layout has run, the view is moved to its top-left position.
        yield return null;
        scroRect.normalizedPosition = new Vector2(0,1);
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
