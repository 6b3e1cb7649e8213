/*
 * Small board entry for a HideTask at a progress value "end". SetTitle shows the title for that
 * end. When end equals the task's value in hideTaskEnd, it instead reports the task finished to
 * HideTaskManager and keeps the previous myEnd. Tapping opens the big board with the stored task
 * and end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HideTaskSmallItem : MonoBehaviour
{
	public Text contentText;


	public Image taskImage;
	private HideTask myHideTask;
	private int myEnd;

	public void SetActive(HideTask hideTask)
	{
		myHideTask = hideTask;
		taskImage.sprite = HideTaskUtil.GetTaskIconSprite(hideTask);
	}
	
	public void SetTitle(HideTask hideTask, int end)
	{
		if (HideTaskContants.hideTaskEnd[hideTask] == end)
		{
			HideTaskManager.instance.SetFinishHideTask(hideTask, false);
			return;
		}
		myEnd = end;
		contentText.text = HideTaskUtil.GetTaskNameTaskTitle(hideTask, end);
	}

	public void SetHidden()
	{
		gameObject.SetActive(false);
	}

	public void ShowBigBoard()
	{
		HideTaskManager.instance.ShowBigBoard(myHideTask, myEnd);
	}

	public void ShowPointTip()
	{
		StartCoroutine(LazyPointShow());
	}

	IEnumerator LazyPointShow()
	{
		// Waits one frame before handing this RectTransform to the pointer tip.
		yield return null;
		PointTipNewManager.instance.GiveThePointTip(GetComponent<RectTransform>(), PointTipTime.NormalTime);
	}
}
