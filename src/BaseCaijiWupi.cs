/*
 * A gatherable world object whose buttons appear when the player walks into its trigger while it
 * can still be gathered. StartCaiji checks bag room, the required tool, stamina and, for dirty
 * water, a bamboo box, then starts a timed gather. BaseUpdate, run from FixedUpdate, counts
 * caijiTime down while swinging bigYezi, then calls EndCaiji. EndCaiji hands out the items, swaps
 * or hides the visual and records the change through PlaceManager.AddChangeObj with status 1.
 * BeShow restores the fresh or gathered look from that status, and Init resets isCanCaiji, the
 * buttons and the gather time.
 */
using UnityEngine;

//採集东西并添加到背包  的物体抽象方法
public class BaseCaijiWupi : BaseWupi {
	public GameObject caijiBtn;		//採集按钮
	public GameObject lookBtn;		//查看按钮
	public Transform bigYezi;		//大葉子
	
	protected bool isCanCaiji=false;//是否可以採集
	protected bool startCaiji=false;//開始采集
	private bool yeziChange;			//大葉子左右摇动	
	public Wuping wupingName;		//採集的东西
	public int caijiNum;			//採集数量
	public bool needStoneKnife;		//需要石刀灵符
	public bool needStoneAx;		//需要石斧灵符
	public bool needWadiqi;			//需要挖地器灵符
	public bool needHighTool;		//需要高级工具灵符

	public bool isBeforeAfter; //需要替换貼图

	public SpriteRenderer beforeAfterSpriteRender;
	public Sprite beforeSprite;
	public Sprite afterSprite;
	public bool needTurnAround=true;

	private float caijiTime=1.5f;	//采集时间	
	private float yeziBetween=0.1f; //大葉子转换方向时间

	void Awake(){
		this.Init(true);
		// In training level 0, a big leaf yields 3 instead of its configured caijiNum.
		if(GameData.gameLevel==0){
			if(Wuping.BigLeaf.Equals(this.wupingName)){
				this.caijiNum=3;
			}
		}
	}

	//查看东西的详细信息
	public override void LookDetail(){
		LookTextManager.instance.ShowLookText(BuildUtil.GetWupingMsg(this.wupingName));
	}
	
	//初始化物体状态
	private void Init(bool canCaiji){
		// caijiTime is 1.5 seconds for objects with a before/after sprite or a bigYezi, and 0.5
		// otherwise. Init is the only place that restores it after a gather has counted it down.
		this.isCanCaiji=canCaiji;
		if(!this.isBeforeAfter){
			if (bigYezi!=null) {
				this.bigYezi.gameObject.SetActive(isCanCaiji);
				this.caijiTime=1.5f;
			}else{
				this.caijiTime=0.5f;
			}
		}else{
			this.caijiTime=1.5f;
		}
		this.caijiBtn.SetActive(isCanCaiji);
		this.lookBtn.SetActive(isCanCaiji);
		// Hides the whole button row even when gathering is allowed; the row reappears only
		// through OnTriggerEnter.
		this.buttons.SetActive(false);
	}

	void FixedUpdate(){
		BaseUpdate();
	}

	//项目一些公用处理 还有子类通过的或者独特的
	protected void BaseUpdate(){
		if(this.startCaiji){//如果開始採集
			//採集过程中处理
			this.caijiTime-=Time.deltaTime;
			// yeziBetween starts at 0.1 but is reset to 0.2, so the first swing lasts half as
			// long. At 60 degrees per second, the leaf turns 6 degrees and then 12 each way, which
			// keeps it within 6 degrees of its starting angle.
			this.yeziBetween-=Time.deltaTime;
			if(bigYezi!=null && needTurnAround){
				//针对每种情况的左右斜
				if (yeziChange) {
					// The x tilt stays fixed at 45 degrees; only z changes.
					this.bigYezi.localRotation=Quaternion.Euler(new Vector3(45,0,this.bigYezi.localRotation.eulerAngles.z+60*Time.deltaTime));
				} else {
					this.bigYezi.localRotation=Quaternion.Euler(new Vector3(45,0,this.bigYezi.localRotation.eulerAngles.z-60*Time.deltaTime));
				}
				if(this.yeziBetween<=0){
					this.yeziChange=!yeziChange;
					this.yeziBetween=0.2f;
				}
			}
			if(this.caijiTime<=0){
				this.EndCaiji();
			}
		}
	}

	//開始採集
	public override void StartCaiji(){
		// The bag check uses the full caijiNum, so a training big leaf needs room for 3.
		if(HandWupingManager.instance.CheckPackIsFull(this.caijiNum)){
			LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
			return;
		}
		//检测是否存在并可使用对应的灵符
		if(this.needStoneKnife){
			if(!ToolDefaultManager.instance.knife.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneKnife);
				return;
			}
		}else if(this.needStoneAx){
			if(!ToolDefaultManager.instance.ax.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneAx);
				return;
			}
		}else if(this.needWadiqi){
			if(!ToolDefaultManager.instance.wadiqi.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedWadiqi);
				return;
			}
		}else if(this.needHighTool){
			if(!ToolDefaultManager.instance.highTool.gameObject.activeSelf){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedHighTool);
				return;
			}
		}
		if(Wuping.DirtyWater.Equals(wupingName)){
			// Dirty water needs at least one bamboo box in hand; EndCaiji turns the boxes into
			// filled ones.
			if(HandWupingManager.instance.GetHandThingNum(Wuping.BambooBox)<1){
				LookImageManager.instance.ShowLookImage(ImageMsg.NeedBanbooBox);
				return;
			}
		}
		//如果可以開始採集 先处理附加条件
		if(isCanCaiji){
			//消耗
			//先判断是否有足够体力
			//扣除使用过的灵符次数
			//扣除体力
			if(this.needStoneKnife){//需要石刀灵符
				// Stamina gates are 40 for knife and high tool, 70 for ax and 50 for wadiqi. Each
				// tool's CutStone is called with 8.
				if(HealthManager.instance.myTiliNum<40){
					LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
					return;
				}
				//扣除石刀剩余使用次数
				ToolDefaultManager.instance.knife.CutStone(8);
				HealthManager.instance.CostTineng(2,30,false);
			}else if(this.needStoneAx){//需要斧头灵符
				if(HealthManager.instance.myTiliNum<70){
					LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
					return;
				}
				//扣除斧头剩余次数
				ToolDefaultManager.instance.ax.CutStone(8);
				HealthManager.instance.CostTineng(2,60,false);
			}else if(this.needWadiqi){//需要挖地器灵符
				if(HealthManager.instance.myTiliNum<50){
					LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
					return;
				}
				//扣除挖地器剩余次数
				ToolDefaultManager.instance.wadiqi.CutStone(8);
				HealthManager.instance.CostTineng(2,40,false);
			}else if(this.needHighTool){
				if(HealthManager.instance.myTiliNum<40){
					LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili);
					return;
				}
				//扣除灵符剩余次数
				ToolDefaultManager.instance.highTool.CutStone(8);
				HealthManager.instance.CostTineng(2,30,false);
			}
			// Clearing isCanCaiji here also blocks another StartCaiji and both trigger handlers
			// until Init runs again.
			this.startCaiji=true;
			this.isCanCaiji=false;
			this.caijiBtn.SetActive(false);
			this.lookBtn.SetActive(false);
			//通知人物 開始採集
			PeoplePlayer.instance.ToCaiji();
			//如果有工具 就显示工具
			if(this.needStoneKnife){
				// The ShowDefaultTool index follows the flag order: 1 knife, 2 ax, 3 wadiqi, 4
				// high tool.
				PeoplePlayer.instance.ShowDefaultTool(1);
				PeoplePlayer.instance.peopleSound.PlayCaijiKnifeAudio();
			}else if(this.needStoneAx){
				PeoplePlayer.instance.ShowDefaultTool(2);
				PeoplePlayer.instance.peopleSound.PlayCaijiAxAudio();
			}else if(this.needWadiqi){
				PeoplePlayer.instance.ShowDefaultTool(3);
				PeoplePlayer.instance.peopleSound.PlayCaijiWadiAudio();
			}else if(this.needHighTool){
				PeoplePlayer.instance.ShowDefaultTool(4);
				PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
			}else{
				PeoplePlayer.instance.peopleSound.PlayCaijiAudio();
			}
		}
	}

	//结束採集
	private void EndCaiji(){
		//顯示结束狀態
		PeoplePlayer.instance.ToIdle();
		PeoplePlayer.instance.HideDefaultTool();
		this.startCaiji=false;
		// isCanCaiji is already false here, so the bigYezi branch hides the leaf. An object with
		// neither bigYezi nor before/after sprites is deactivated entirely.
		if(this.isBeforeAfter){
			this.beforeAfterSpriteRender.sprite=this.afterSprite;
		}else{
			if (bigYezi!=null) {
				this.bigYezi.gameObject.SetActive(isCanCaiji);
			}else{
				this.gameObject.SetActive(false);
			}
		}
		// Status 1 is what BeShow later reads as already gathered.
		PlaceManager.instance.AddChangeObj(this.nameTag,1,this.wpType);//改变周边地图已经被使用过了
		TaskManager.instance.CheckGetSomeThing(this.wupingName,this.caijiNum);
		MapManager.instance.RemoveShowIcon(this.nameTag);
		//加东西到背包 并提示
		if(Wuping.DirtyWater.Equals(this.wupingName)){
			// Removes caijiNum bamboo boxes when at least one is held, and adds caijiNum filled
			// boxes in either case.
			if(HandWupingManager.instance.GetHandThingNum(Wuping.BambooBox)>0){
				HandWupingManager.instance.RemoveHandThing(Wuping.BambooBox,this.caijiNum);
			}
			HandWupingManager.instance.AddHandThing(Wuping.BambooBoxWithDirtyWater, this.caijiNum);
			LookDetailNewManager.instance.GetOneWuping(Wuping.BambooBoxWithDirtyWater,this.caijiNum);
		}else{
			HandWupingManager.instance.AddHandThing(this.wupingName,this.caijiNum);
			LookDetailNewManager.instance.GetOneWuping(this.wupingName,this.caijiNum);
		}
		if(GameData.gameLevel==0){
			TrainManager.instance.RemoveTrainPoint(this.transform.GetHashCode());
		}else if(GameData.gameLevel==3){
			if(Wuping.SeaStar.Equals(this.wupingName)){
				// The first sea star in level 3 shows a text and completes the hidden task with a
				// point; later ones raise the stored count by one.
				if(HideTaskManager.instance.GetTaskEnd(HideTask.FindSeaStar)==0){
					LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.SoBeautifulSeaStar));
					HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.FindSeaStar,1);
				}else{
					HideTaskManager.instance.SetTaskToEnd(HideTask.FindSeaStar,HideTaskManager.instance.GetTaskEnd(HideTask.FindSeaStar)+1);
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(!this.isCanCaiji){
			return;
		}
		// In training level 0, the buttons appear only for the item matching the current
		// trainStart stage: 1 big leaf, 2 Tengtiao, 10 HardLittleWood, 11 FireGrass, 12 Shuzhi, 13
		// FireWood. Any other stage shows nothing.
		if(GameData.gameLevel==0){
			if(TrainManager.instance.trainStart==1){
				if(!Wuping.BigLeaf.Equals(wupingName)){
					return;
				}
			}else if(TrainManager.instance.trainStart==2){
				if(!Wuping.Tengtiao.Equals(wupingName)){
					return;
				}
			}else if(TrainManager.instance.trainStart==10){
				if(!Wuping.HardLittleWood.Equals(wupingName)){
					return;
				}
			}else if(TrainManager.instance.trainStart==11){
				if(!Wuping.FireGrass.Equals(wupingName)){
					return;
				}
			}else if(TrainManager.instance.trainStart==12){
				if(!Wuping.Shuzhi.Equals(wupingName)){
					return;
				}
			}else if(TrainManager.instance.trainStart==13){
				if(!Wuping.FireWood.Equals(wupingName)){
					return;
				}
			}else{
				return;
			}
		}
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider collider){
		if(!this.isCanCaiji){
			return;
		}
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(false);
		}
	}

	//从存档中加载时
	public override void BeShow(Vector3 pos,float scal,string tag,int status,bool isFirstBuild){
		// A positive scal scales uniformly. A negative one such as -1.2 gives (-1.2, 1.2, 1.2),
		// mirroring on x, and the buttons get x scale -1 so their combined x scale is positive
		// again. Zero means unit scale.
		this.nameTag=tag;
		this.transform.position=pos;
		if(scal>0){
			this.transform.localScale=new Vector3(scal,scal,scal);
			if(this.buttons!=null){
				this.buttons.transform.localScale=new Vector3(1,1,1);
			}
		}else if(scal<0){
			this.transform.localScale=new Vector3(scal,-scal,-scal);
			if(this.buttons!=null){
				this.buttons.transform.localScale=new Vector3(-1,1,1);
			}
		}else{
			this.transform.localScale=new Vector3(1,1,1);
		}
		if (status==0) {
			if(this.isBeforeAfter){
				this.beforeAfterSpriteRender.sprite=this.beforeSprite;
			}else{
				if(bigYezi!=null){
					this.bigYezi.gameObject.SetActive(true);
				}
			}
			if(Wuping.SeaStar.Equals(this.wupingName)){
				// Random.Range(0,10) returns 0 to 9, so a fresh sea star appears only on 8 or 9,
				// two times in ten; otherwise it is hidden and cannot be gathered.
				if(Random.Range(0,10)>7){
					this.gameObject.SetActive(true);
					Init(true);
				}else{
					this.gameObject.SetActive(false);
					Init(false);
				}
			}else{
				this.gameObject.SetActive(true);
				Init(true);
			}
		}else{
			// Any nonzero status shows the gathered look and disables gathering. A bigYezi object
			// stays visible with its leaf hidden, while one with neither a leaf nor a before/after
			// sprite is hidden.
			if(this.isBeforeAfter){
				this.beforeAfterSpriteRender.sprite=this.afterSprite;
				this.gameObject.SetActive(true);
			}else{
				if(bigYezi!=null){
					this.bigYezi.gameObject.SetActive(false);
					this.gameObject.SetActive(true);
				}else{
					this.gameObject.SetActive(false);
				}
			}
			Init(false);
		}
		if(this.buttons!=null){
			this.buttons.SetActive(false);
		}
		this.isShow=true;
	}
}
