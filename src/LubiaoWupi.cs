/*
 * A buildable marker that adds itself to PlaceManager's save list on Start and runs BaseUpdate on
 * each physics step. When building finishes, or when it is rebuilt from a PlaceSave, it shows full
 * colour, records its position in awayFromHereVe3 and adds a map icon. Its buttons show only once
 * building is finished. HuishouLubiao undoes all of this: it adds two Shiban, removes the icon,
 * position and save entry, and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;
/*
 * 路标
 * 搭建在绘画场景中
 */
 

public class LubiaoWupi : BaseYingdiWupi
{
	void Awake()
	{
		colliders = GetComponents<Collider>();	
		nameTag = "Lubiao_"+gameObject.GetHashCode();
	}
	
	void Start()
	{
		PlaceManager.instance.mySaveData.Add(this); 
	}
	
	void FixedUpdate()
	{
		BaseUpdate();
	}

	//完成制作
	public override void FinishToBuild()
	{
		for(int i=0;i < allSprites.Length;i++)
		{
			allSprites[i].color = new Color(1,1,1,1);
		}
		if(treeHidden!= null)
			treeHidden.buildOk = true;
		PlaceManager.instance.awayFromHereVe3.Add(transform.position);
		// The icon key uses the transform hash. HuishouLubiao builds the same key to remove the
		// icon, so the two must stay matched.
		MapManager.instance.BuildNewItemShowIcon("lubiao_"+transform.GetHashCode(),transform.position,0,BuildUtil.GetMapSprite(MapThing.Lubiao));
	}

	//点击使用
	void OnTriggerEnter(Collider collider) 
	{
		if(!buildFinished)return;
		if(Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider collider) 
	{
		if(!buildFinished)return;
		if(Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(false);
		}
	}

	public override PlaceSave GetPlaceSave()
	{
		PlaceSave data = new PlaceSave();
		data.wpName = buildThing.ToString();
		data.x = transform.position.x;
		data.y = transform.position.y;
		data.z = transform.position.z;
		// Only the type and position are stored. The day counters and isEnd are always zero.
		data.saveData = string.Empty;
		data.lastPutDay = 0;
		data.checkPutDay = 0;
		data.isEnd = 0;
		return data;
	}
	
	public override void RebuildSaveData(PlaceSave data)
	{
		Vector3 pos = new Vector3(data.x,data.y,data.z);
		transform.position = pos;
		PlaceManager.instance.awayFromHereVe3.Add(pos);
		doBuild = true;
		//启用碰撞器
		for(int i=0;i < colliders.Length;i++)
			colliders[i].enabled = true;
		//取消灰色遮罩
		for(int i=0;i < allSprites.Length;i++)
		{
			allSprites[i].color = new Color(1,1,1,1);
		}
		if(boxInput != null)
			boxInput.gameObject.SetActive(false);//使用完毕，关闭输入框

		MapManager.instance.BuildNewItemShowIcon("lubiao_"+transform.GetHashCode(),pos,0,BuildUtil.GetMapSprite(MapThing.Lubiao));
	}
	
	/********************  自己的事件方法  *************************/
	//回收路标
	public void HuishouLubiao()
	{
		// The check uses 2, matching the two Shiban added below. When the pack is full, nothing is
		// removed.
		if(HandWupingManager.instance.CheckPackIsFull(2))
		{
			//空间不足
			LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
			return;
		}
		//获得两个石板
		HandWupingManager.instance.AddHandThing(Wuping.Shiban,2);
		LookDetailNewManager.instance.GetSomeWuping(new Dictionary<Wuping, int>{{Wuping.Shiban,2}});
		PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
		MapManager.instance.RemoveShowIcon("lubiao_"+transform.GetHashCode());
		PlaceManager.instance.awayFromHereVe3.Remove(transform.position);
		// Unity destroys the object at the end of the frame, so the cleanup below still runs.
		Destroy(gameObject);

		//删除自己
		for(int i=0;i < PlaceManager.instance.mySaveData.Count;i++)
		{
			// Matching by hash finds this instance. Remove(this) then drops its first reference
			// from the list.
			if(PlaceManager.instance.mySaveData[i].GetHashCode() == this.GetHashCode())
			{
				PlaceManager.instance.mySaveData.Remove(this);
			}
		}
	}

}
