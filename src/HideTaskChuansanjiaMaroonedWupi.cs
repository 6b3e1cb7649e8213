using UnityEngine;

public class HideTaskChuansanjiaMaroonedWupi : BaseWupi 
{
	public GameObject maroonedStone;
	public GameObject chuanSanjia;

	public void EndHelpChuansanjia()
	{
		maroonedStone.SetActive(false);
	}

	public override void BeShow (Vector3 pos, float scal, string tag, int status, bool isFirstBuild)
	{
#if isCreateTiledMap
		return;
#endif
		nameTag=tag;
		this.transform.position=pos;
		this.transform.localScale=new Vector3(1,1,1);
		this.gameObject.SetActive(true);
		isShow=true;
		int taskEnd=HideTaskManager.instance.GetTaskEnd(HideTask.HelpChuansanjia);
		if(taskEnd<2)
		{
			maroonedStone.SetActive(true);
			chuanSanjia.SetActive(true);
		}else
		{
			maroonedStone.SetActive(false);
			chuanSanjia.SetActive(false);
		}
	}

}
