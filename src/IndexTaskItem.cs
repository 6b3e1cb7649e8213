/*
 * One finished-task row: it shows the level icon, a formatted finish time and the task details
 * through TaskBigItem. It keeps the TaskParam so texts can be redone after a language change.
 */
using UnityEngine;
using UnityEngine.UI;


public class IndexTaskItem : MonoBehaviour {

    public Image sceneIcon;

    public Text finishTime;

    public TaskBigItem bigItem;

    private TaskParam myParam;

    public void ShowTask(TaskParam taskParam) {
        myParam = taskParam;

        sceneIcon.sprite = BuildUtil.GetSceneSprite(taskParam.level);

        // Values above 201801010000 are read as digits: the first four, the next two and the next
        // two are joined with dashes, and the rest are dropped. Smaller values are shown raw.
        if (taskParam.finishTime > 201801010000)
        {
            string timeStr = taskParam.finishTime + "";
            finishTime.text = timeStr.Substring(0, 4) + "-" + timeStr.Substring(4, 2) + "-" + timeStr.Substring(6, 2);
        }
        else {
            finishTime.text = taskParam.finishTime + "";
        }
        

        bigItem.SetActive(TaskUtil.GetActionIcons(taskParam), TaskUtil.GetWupingSprite(taskParam), TaskUtil.GetWeatherIcons(taskParam), taskParam, 0);
    }

    /// <summary>
    /// 语言发生变化，重新渲染文本
    /// </summary>
    public void ShowTaskText() {
        bigItem.ResetTextValue(myParam);
    }
}
