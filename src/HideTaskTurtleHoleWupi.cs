/*
 * Starts the CatchTurtle hidden task from a look action. While progress is 0, looking shows a
 * localized text for 5 seconds, hides the buttons and starts a coroutine that sets progress to 1
 * after 5 s. The trigger handlers show the buttons only while the task has not begun.
 */
using UnityEngine;
using System.Collections;
/*
 * 隐藏任务 大海龟洞 第1个
 */
public class HideTaskTurtleHoleWupi : BaseWupi {

	public override void LookDetail()
	{
		//任务开始
		if(HideTaskManager.instance.GetTaskEnd(HideTask.CatchTurtle)==0)
		{
			//开始任务
			if(GameData.lang.Equals(Language.Chinese))
			{
				LookTextManager.instance.ShowLookTextWithTime("这是一个大乌龟洞,可能会有一直很大的甲鱼",5);
			}
			else if(GameData.lang.Equals(Language.ChineseFt))
			{
				LookTextManager.instance.ShowLookTextWithTime("這是一個大烏龜洞,可能會有一直很大的甲魚",5);
			}
			else
			{
				LookTextManager.instance.ShowLookTextWithTime("This is a big turtle hole.",5);
			}
			// Progress changes only after the same 5 s that the text is shown. A player who leaves
			// and re-enters within that window sees the buttons again and can restart both.
			StartCoroutine(ChangeTaskStatus());
			buttons.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider collider) 
	{
		if(Tags.Player.Equals(collider.tag))
		{
			if(HideTaskManager.instance.GetTaskEnd(HideTask.CatchTurtle) > 0)return;
			buttons.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider collider) 
	{
		if(Tags.Player.Equals(collider.tag))
		{
			if(buttons.activeSelf)
			 	buttons.SetActive(false);
		} 
	}

	private IEnumerator ChangeTaskStatus()
	{
		yield return new WaitForSeconds(5f);
		HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.CatchTurtle,1);

	}
}
