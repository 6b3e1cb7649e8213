/*
 * Icon for a HideTask. Tapping it fills the localized HideTaskIsFinished format with the task's
 * menu title and shows the result through LookTextManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishHideTaskIcon : MonoBehaviour
{
	public Image icon;
	private HideTask hideTask;
	public void SetIcon(Sprite sprite, HideTask task)
	{
		icon.sprite = sprite;
		hideTask = task;
	}

	public void ShowHideTaskFinishTip()
	{
		LookTextManager.instance.ShowLookText(string.Format(LangUtil.GetValue(LangKey.HideTaskIsFinished), HideTaskUtil.GetTaskNameMenuTitle(hideTask)));
	}
}
