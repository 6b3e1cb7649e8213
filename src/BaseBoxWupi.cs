/*
 * A placeable box that, once it is put down, gains or loses a float amount every 10 seconds based
 * on the weather level. When that amount crosses currentFullNum, the box switches between its
 * boxBefore and boxAfter visuals and swaps boxType through Constants.boxMap. Placement runs
 * ReadyToPut for a translucent preview with colliders off, then CheckIfCanPut through boxInput,
 * then SureToPut or NotToPut. CommInit sets putFinish, which gates Update and the trigger
 * handlers. Start registers the box in PlaceManager.mySaveData, and GetPlaceSave and
 * RebuildSaveData carry the amount and the boxAfter state through a save.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseBoxWupi : BaseWupi {

	public Wuping boxType;
	protected Collider[] colliders;
	public SpriteRenderer[] allSprites;
	public GameObject boxBefore;
	public GameObject boxAfter;
	public BoxInput boxInput;
	/// <summary>
	/// Stays false during the preview, so Update and both trigger handlers do nothing; CommInit is
	/// the only place that sets it.
	/// </summary>
	private bool putFinish = false;

	private float currentNum = 0f;
	private float currentFullNum = 10f; //当前最大容量
	private float currentMaxNum = 20f;  //绝对最大数量

	private float countTime = 10f;//10秒计算一次
	
	private void Awake(){
		colliders=this.GetComponents<Collider>();
	}
	
	// Use this for initialization
	void Start () {
		PlaceManager.instance.mySaveData.Add(this);
	}
	
	void Update () {
		if(!this.putFinish){
			return;
		}
		if(this.countTime>0){
			this.countTime-=Time.deltaTime;
			// Each tick adds the weather level when it is above 1 and otherwise subtracts 1, then
			// clamps the result to 0..20. At level 3, an empty box reaches 12 after four ticks (40
			// seconds) and passes the fill mark of 10.
			if(this.countTime<=0){
				//加资源
				if(WeatherManager.instance.level>1){
					currentNum+=WeatherManager.instance.level;
				}else{
					currentNum-=1;
				}
				if(currentNum>this.currentMaxNum){
					currentNum=this.currentMaxNum;
				}else if(currentNum<0){
					currentNum=0;
				}
				// Growing tests boxType against the keys of boxMap and shrinking tests it against
				// the values. Shrinking finds the key whose value equals boxType by scanning the
				// map.
				if(Constants.boxMap.ContainsKey(this.boxType) && currentNum>=this.currentFullNum){//需要变大
					this.boxType=Constants.boxMap[this.boxType];
					this.boxAfter.SetActive(true);
					this.boxBefore.SetActive(false);
				}else if(Constants.boxMap.ContainsValue(this.boxType) && currentNum<this.currentFullNum){//需要变小
					foreach(KeyValuePair<Wuping,Wuping> keyValue in Constants.boxMap){
						if(keyValue.Value.Equals(boxType)){
							this.boxType=keyValue.Key;
							break;
						}
					}
					this.boxAfter.SetActive(false);
					this.boxBefore.SetActive(true);
				}
				this.countTime=10f;//10秒计算一次
			}
		}
	}

	public override void ReadyToPut(){
		for(int i=0;i<this.allSprites.Length;i++){
			this.allSprites[i].color=new Color(1,1,1,0.75f);
		}
		for(int i=0;i<this.colliders.Length;i++){
			this.colliders[i].enabled=false;
		}
		this.gameObject.SetActive(true);
		if(this.boxInput!=null){
			boxInput.gameObject.SetActive(true);
			boxInput.SetIfInWater(false);
		}
	}
	
	public override void NotToPut(){
		for(int i=0;i<PlaceManager.instance.mySaveData.Count;i++){
			if(PlaceManager.instance.mySaveData[i].GetHashCode()==this.GetHashCode()){
				PlaceManager.instance.mySaveData.Remove(this);
			}
		}
		Destroy(this.gameObject);
	}

	public override bool CheckIfCanPut(){
		if(this.boxInput!=null && this.boxInput.CanPut()){
			return true;
		}
		return false;
	}

	public override void SureToPut(){
		PeoplePlayer.instance.SetPositionFaceRight(this.transform.position);
		// CommInit turns colliders back on, restores full opacity, hides boxInput and starts the
		// timer by setting putFinish.
		CommInit();
		PeoplePlayer.instance.ToFinishBuild();
		HandWupingManager.instance.PutTrapThing();
		// The icon key is "box_" plus the transform's hash code, the same key GetBoxUp later
		// removes.
		MapManager.instance.BuildNewItemShowIcon("box_"+this.transform.GetHashCode(),this.transform.position,1, BuildUtil.GetWupingSprite(boxType));
	}

	private void CommInit(){
		for(int i=0;i<this.colliders.Length;i++){
			this.colliders[i].enabled=true;
		}
		for(int i=0;i<this.allSprites.Length;i++){
			this.allSprites[i].color=new Color(1,1,1,1f);
		}
		if(this.boxInput!=null){
			boxInput.gameObject.SetActive(false);
		}
		this.putFinish=true;
	}

	void OnTriggerEnter(Collider collider){
		if(!this.putFinish){
			return;
		}
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider collider){
		if(!this.putFinish){
			return;
		}
		if(Tags.Player.Equals(collider.tag)){
			this.buttons.SetActive(false);
		}
	}
	
	public override PlaceSave GetPlaceSave(){
		PlaceSave data = new PlaceSave();
		data.wpName=this.boxType.ToString();
		data.x=this.transform.position.x;
		data.y=this.transform.position.y;
		data.z=this.transform.position.z;
		// The amount is stored as text and read back with Convert.ToSingle in RebuildSaveData;
		// isEnd records whether the grown visual is showing.
		data.saveData = string.Empty+this.currentNum;
		if(boxAfter!=null && boxAfter.activeSelf){
			data.isEnd=1;
		}else{
			data.isEnd=0;
		}
		return data;
	}

	//收起
	public void GetBoxUp(){
		// CheckPackIsFull returning true means the bag lacks room, so pickup is refused.
		if(HandWupingManager.instance.CheckPackIsFull(1)){
			// Refuses pickup with the full-bag image before anything is given or destroyed.
			// Otherwise the current boxType, grown or not, goes into the hand inventory.
			LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
			return;
		}
		LookDetailNewManager.instance.GetOneWuping(this.boxType,1);
		HandWupingManager.instance.AddHandThing(this.boxType,1);
		MapManager.instance.RemoveShowIcon("box_"+this.transform.GetHashCode());
		Destroy(this.gameObject);
		for(int i=0;i<PlaceManager.instance.mySaveData.Count;i++){
			if(PlaceManager.instance.mySaveData[i].GetHashCode()==this.GetHashCode()){
				PlaceManager.instance.mySaveData.Remove(this);
			}
		}
	}

	public override void RebuildSaveData(PlaceSave data){
		Vector3 pos = new Vector3(data.x,data.y,data.z);
		this.transform.position=pos;
		PlaceManager.instance.awayFromHereVe3.Add(pos);
		this.currentNum=System.Convert.ToSingle(data.saveData);
		CommInit();
		// With isEnd 1, the grown visual is shown, and boxType is advanced through boxMap only
		// when the current type is a key of it.
		if(1==data.isEnd){
			if(this.boxAfter!=null){
				this.boxAfter.SetActive(true);
			}
			if(boxBefore!=null){
				this.boxBefore.SetActive(false);
			}
			if(Constants.boxMap.ContainsKey(this.boxType)){
				this.boxType=Constants.boxMap[this.boxType];
			}
		}else {
			if(this.boxAfter!=null){
				this.boxAfter.SetActive(false);
			}
			if(this.boxBefore!=null){
				this.boxBefore.SetActive(true);
			}
		}
		MapManager.instance.BuildNewItemShowIcon("box_"+this.transform.GetHashCode(),this.transform.position,1, BuildUtil.GetWupingSprite(boxType));
	}

	public override float GetBuildDistance(){
		return 1f;
	}
}
