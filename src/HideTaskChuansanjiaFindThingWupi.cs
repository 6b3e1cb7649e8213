using UnityEngine;

public class HideTaskChuansanjiaFindThingWupi : BaseWupi 
{
	public GameObject hideThing;
	public GameObject chuanSanjia;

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
		if(taskEnd>2)
		{
			hideThing.SetActive(false);
			chuanSanjia.SetActive(false);
		}else if(taskEnd==2)
		{
			hideThing.SetActive(true);
			chuanSanjia.SetActive(true);
		}else
		{
			hideThing.SetActive(true);
			chuanSanjia.SetActive(false);
		}
	}
}
