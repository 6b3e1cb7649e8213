/*
 * A floor object of one of two kinds, decided by whether wupingName is a key of
 * Constants.floorAnimal. Animal kinds are saved through PlaceManager.mySaveData, broken down with
 * the knife into the items listed in Constants.needKill, then destroyed. Other kinds register with
 * HandWupingManager and, when broken with the ax, give firewood or stone slabs and are hidden and
 * recorded through AddChangeObj. Both kinds are placed through ReadyToPut, CheckIfCanPut, then
 * SureToPut or NotToPut, and FenjieToMucai starts the FenjieEnd coroutine that applies costs and
 * rewards five seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseFloorWupi : BaseWupi {
	protected Collider[] colliders;//碰撞器(還沒放置之前 就不要了)
	public GameObject lookBtn;
	public GameObject fenjieBtn;
	public GameObject pickBtn;
	public BoxInput boxInput;//碰撞器
	public SpriteRenderer[] allSprites;//精灵集合
	public SpriteRenderer pickSprite;//捡起来的东西的图片
	public Wuping wupingName;//收集的东西

	void Start () {
		if(Constants.floorAnimal.ContainsKey(wupingName)){
			PlaceManager.instance.mySaveData.Add(this);
		}else{
			// colliders is filled here only for non-animal kinds; animal kinds fill it in
			// StartPick. The placement methods loop over it, so one of the two must have run
			// first.
			colliders=this.GetComponents<Collider>();
			HandWupingManager.instance.RegisterFloorThing(wupingName,this.transform);
		}
	}

	//查看东西的详细信息
	public override void LookDetail(){
		LookTextManager.instance.ShowLookText(BuildUtil.GetWupingMsg(wupingName));
	}

	//开始捡取
	public override void StartPick(){
		float useSize=1f;
		if(Constants.floorAnimal.ContainsKey(wupingName)){
			colliders=this.GetComponents<Collider>();
			// Animal kinds go into the player's pickup at 0.6 size instead of 1.
			useSize=0.6f;
		}
		MapManager.instance.RemoveShowIcon(nameTag);
		PeoplePlayer.instance.ToPickUp(this.gameObject,pickSprite,useSize);
		this.buttons.SetActive(false);
		if(GameData.gameLevel==0){
			TrainManager.instance.RemoveTrainPoint(this.transform.GetHashCode());
			// Picking up during training stage 3 completes that stage.
			if(TrainManager.instance.trainStart==3){
				TrainManager.instance.FinishTheTask();
			}
		}
	}

	//准备放置
	public override void ReadyToPut(){
		for(int i=0;i<allSprites.Length;i++){
			allSprites[i].color=new Color(1,1,1,0.75f);
		}
		for(int i=0;i<colliders.Length;i++){
			colliders[i].enabled=false;
		}
		this.gameObject.SetActive(true);
		if(boxInput!=null){//是否显示碰撞器 供關閉
			boxInput.gameObject.SetActive(true);
		}
	}

	//确定放置
	public override void SureToPut(){
		for(int i=0;i<allSprites.Length;i++){
			allSprites[i].color=new Color(1,1,1,1f);
		}
		for(int i=0;i<colliders.Length;i++){
			colliders[i].enabled=true;
		}
		if(boxInput!=null){
			boxInput.gameObject.SetActive(false);
		}
		if(GameData.gameLevel==0){
			// In training, isFrozen is set only once the object is placed, and OnTriggerEnter
			// ignores the player until then.
			this.isFrozen=true;
			if(TrainManager.instance.trainStart==4){
				if(TrainManager.instance.CheckTheFloorTreeIsRightPos()){
					TrainManager.instance.FinishTheTask();
				}
			}
		}
		// Only non-animal kinds are reported to AddMoveData; animal kinds are tracked in
		// mySaveData from Start.
		if(!Constants.floorAnimal.ContainsKey(wupingName)){
			PlaceManager.instance.AddMoveData(this);
		}
	}

	//不放置(关闭物体)
	public override void NotToPut(){
		if(boxInput!=null){
			// Clears boxInput before hiding it, then restores opacity and colliders and
			// deactivates the object rather than destroying it.
			boxInput.Clean();
			boxInput.gameObject.SetActive(false);
		}

		for(int i=0;i<allSprites.Length;i++){
			allSprites[i].color=new Color(1,1,1,1f);
		}
		for(int i=0;i<colliders.Length;i++){
			colliders[i].enabled=true;
		}
		this.gameObject.SetActive(false);
	}

	public override bool CheckIfCanPut(){
		if(this.boxInput!=null && this.boxInput.CanPut()){
			return true;
		}
		return false;
	}

	//有玩家进入物体范围
	void OnTriggerEnter(Collider collider){
		if(GameData.gameLevel==0){
			if(!this.isFrozen){
				return;
			}
			// In training, the buttons show only in stages 3 and 4, and with the break-down and
			// look buttons hidden.
			if(TrainManager.instance.trainStart<3 || TrainManager.instance.trainStart>4){
				return;
			}
			this.fenjieBtn.SetActive(false);
			this.lookBtn.SetActive(false);
		}
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(true);
		}
	}

	void OnTriggerExit(Collider collider){
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(false);
		}
	}

	//分解东西获得木材或石板
	public void FenjieToMucai(){
		if(Constants.floorAnimal.ContainsKey(wupingName)){
			if(!ToolDefaultManager.instance.knife.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneKnife);
				return;
			}
			if(PeoplePlayer.instance.lastMyYingdi==null){
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.BetterToYingdiKill));
				return;
			}
			if(HealthManager.instance.myTiliNum<150){
				LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
				return;
			}
			// The room needed is the sum of all counts in the needKill entry. An entry giving 2 of
			// one item and 3 of another needs room for 5.
			if(Constants.needKill.ContainsKey(wupingName)){
				int xuyaoKongjian=0;
				foreach(KeyValuePair<Wuping,int> kv in Constants.needKill[wupingName]){
					xuyaoKongjian+=kv.Value;
				}
				if(HandWupingManager.instance.CheckPackIsFull(xuyaoKongjian)){
					LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
					return;
				}
			}
			this.buttons.SetActive(false);
			PeoplePlayer.instance.ToCaiji();
			PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
			PeoplePlayer.instance.ShowDefaultTool(1);
		}else{
			// The tree and stone room checks match their rewards in FenjieEnd: 5 firewood and 3
			// slabs.
			if(HandWupingManager.instance.CheckPackIsFull(5)){
				if(Wuping.FloorTree.Equals(wupingName)){
					LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
					return;
				}
			}
			if(HandWupingManager.instance.CheckPackIsFull(3)){
				if(Wuping.FloorStone.Equals(wupingName)){
					LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
					return;
				}
			}
			if(!ToolDefaultManager.instance.ax.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneAx);
				return;
			}
			if(HealthManager.instance.myTiliNum<70){
				LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
				return;
			}
			this.buttons.SetActive(false);
			PeoplePlayer.instance.ToCaiji();
			PeoplePlayer.instance.ShowDefaultTool(2);
			if(Wuping.FloorTree.Equals(this.wupingName)){
				PeoplePlayer.instance.peopleSound.PlayCaijiAxAudio();
			}else if(Wuping.FloorStone.Equals(this.wupingName)){
				PeoplePlayer.instance.peopleSound.PlayCaijiDuanzaoAudio();
			}
		}
		// Reached by both kinds once their checks pass; each early return above leaves the buttons
		// showing and starts nothing.
		StartCoroutine(FenjieEnd());
	}

	private IEnumerator FenjieEnd(){
		yield return new WaitForSeconds(5);
		// The animal kind wears the knife with CutStone(15), adds and reports each needKill item,
		// leaves mySaveData and is destroyed. Other kinds wear the ax with CutStone(8) and are
		// only deactivated.
		if(Constants.floorAnimal.ContainsKey(wupingName)){
			ToolDefaultManager.instance.knife.CutStone(15);
			HealthManager.instance.CostTineng(2,130,false);
			if(Constants.needKill.ContainsKey(this.wupingName)){
				foreach(KeyValuePair<Wuping,int> kv in Constants.needKill[wupingName]){
					HandWupingManager.instance.AddHandThing(kv.Key, kv.Value);
					TaskManager.instance.CheckGetSomeThing(kv.Key,kv.Value);
				}
				LookDetailNewManager.instance.GetSomeWuping(Constants.needKill[wupingName]);
			}
			for(int i=0;i<PlaceManager.instance.mySaveData.Count;i++){
				if(PlaceManager.instance.mySaveData[i].GetHashCode()==this.GetHashCode()){
					PlaceManager.instance.mySaveData.Remove(this);
				}
			}
			Destroy(this.gameObject);
		}else{
			ToolDefaultManager.instance.ax.CutStone(8);
			HealthManager.instance.CostTineng(2,60,false);
			if(Wuping.FloorTree.Equals(this.wupingName)){
				HandWupingManager.instance.AddHandThing(Wuping.FireWood,5);
				LookDetailNewManager.instance.GetOneWuping(Wuping.FireWood,5);
				TaskManager.instance.CheckGetSomeThing(Wuping.FireWood,5);
				TaskManager.instance.CheckSlideFloorWood(1);
			}else if(Wuping.FloorStone.Equals(this.wupingName)){
				HandWupingManager.instance.AddHandThing(Wuping.Shiban,3);
				LookDetailNewManager.instance.GetOneWuping(Wuping.Shiban,3);
				TaskManager.instance.CheckGetSomeThing(Wuping.Shiban,3);
				TaskManager.instance.CheckSlideFloorStone(1);
			}
			// Records status 1 for this nameTag, the same kind of record EndCaiji makes for
			// gathered objects.
			PlaceManager.instance.AddChangeObj(this.nameTag,1,this.wpType);
			MapManager.instance.RemoveShowIcon(this.nameTag);
			this.gameObject.SetActive(false);
		}
		PeoplePlayer.instance.HideDefaultTool();
		PeoplePlayer.instance.ToIdle();
	}
	
	public override PlaceSave GetPlaceSave (){
		PlaceSave data = new PlaceSave();
		data.wpName=this.wupingName.ToString();
		data.x=this.transform.position.x;
		data.y=this.transform.position.y;
		data.z=this.transform.position.z;
		// Only the name and position carry meaning; RebuildSaveData restores just the position.
		data.saveData = string.Empty;
		data.lastPutDay=0;
		data.checkPutDay=0;
		data.isEnd=0;
		return data;
	}

	public override void RebuildSaveData (PlaceSave data){
		Vector3 pos = new Vector3(data.x,data.y,data.z);
		this.transform.position=pos;
	}
}
