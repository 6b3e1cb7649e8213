/*
 * Drives a roaming animal around a home point. Each physics step, IdleWalk or DangerWalk picks a
 * heading, and ToMove then steps along it at constant speed while flipping the sprite and starting
 * the run animation. preMoveX/preMoveY hold that heading, and idleWalkTime sets how long it is
 * kept. Touching the player starts flee mode while alive, or shows and hides the buttons once
 * dead. The Be* overrides and SetGone reset or deactivate the object, and BeCatch turns a carcass
 * into a pack item.
 */
using UnityEngine;

public class YezixieAI : BaseAI {

	public float speed = Speed.YezixieSpeed;
	public Animator anim;
	public Vector3 homePosition;

	private float speedNormal = Speed.YezixieSpeed;
	/// <summary>
	/// BeDanger swaps this in; SetGone, BeCatch and BeActive restore speedNormal.
	/// </summary>
	private float speedDanger = Speed.YezixieSpeed*2;

	public float preMoveX;
	public float preMoveY;
	public float moveX;
	public float moveY;
	private float idleWalkTime;
	private bool faceRight = true;


	void Awake(){
	}

	void FixedUpdate () {
		if (isDie)
			return;
		if (!ifDanger) {
			IdleWalk ();
		} else {
			DangerWalk ();
		}
		ToMove ();
	}

	public void ToIdle(){
		anim.SetFloat (Anim.Speed, 0);
	}

	void ToRun(){
		anim.SetFloat (Anim.Speed, 1);
	}

	void DangerWalk(){
		if (idleWalkTime > 0) {
			idleWalkTime -= Time.deltaTime;
			return;
		}
		// The heading points from the current position to home, with world z mapped to preMoveY.
		// It is left unnormalized because ToMove normalizes it, and it is re-aimed every 2
		// seconds.
		preMoveX = homePosition.x - transform.position.x;
		preMoveY = homePosition.z - transform.position.z;
		idleWalkTime = 2;
	}

	void IdleWalk(){
		if (idleWalkTime > 0) {
			idleWalkTime -= Time.deltaTime;
			return;
		}
		//静止
		if (Random.Range (0, 10) > 5) {
			preMoveX = 0;
		} else {
			if (transform.position.x - homePosition.x > 5) {//在边上
				preMoveX = -10;
			} else if (transform.position.x - homePosition.x < -5) {
				preMoveX = 10;
			} else {
				preMoveX = Random.Range (-10f, 10f);
			}
		}
		if(Random.Range(0,10)>5){
			preMoveY = 0;
		}else{
			if(transform.position.z-homePosition.z>5){//在边上
				preMoveY = -10;
			}else if(transform.position.z-homePosition.z<-5){
				preMoveY = 10;
			}else{
				preMoveY = Random.Range (-10f, 10f);
			}
		}
		moveX = preMoveX;
		moveY = preMoveY;
		// With both axes zero the animal idles for 10 seconds; otherwise a new heading comes after
		// 1 second.
		if (preMoveX == 0 && preMoveY == 0) {
			idleWalkTime = 10;
			ToIdle ();
		} else {
			idleWalkTime = 1;
		}
	}

	void ToMove(){
		if (preMoveX == 0 && preMoveY == 0)
			return;
		// Normalizing keeps diagonal moves from being faster: heading (10,10) has length about
		// 14.14, so each axis moves speed*deltaTime*0.707.
		float length = Mathf.Sqrt(preMoveX*preMoveX+preMoveY*preMoveY);
		if(length>0){
			moveX = speed*Time.deltaTime*preMoveX/length;
			moveY = speed*Time.deltaTime*preMoveY/length;
			//判断方向
			if (moveX > 0 && !faceRight) {
				SetFaceRight (true);
			} else if (moveX < 0 && faceRight) {
				SetFaceRight (false);
			}
			// Running starts only from Speed 0, which ToIdle restores.
			if (anim.GetFloat(Anim.Speed)==0)
				ToRun ();
			transform.position += new Vector3 (moveX, 0, moveY);
		}
	}

	public void SetFaceRight(bool right){
		faceRight = right;
		if (faceRight) {
			transform.localScale = new Vector3 (1, 1, 1);
		} else {
			// A negative x scale mirrors the model to face left.
			transform.localScale = new Vector3 (-1, 1, 1);
		}
	}

	public override void SetGone(){
		// SetGone acts only while fleeing; it hides the animal at home so YezixieHome can
		// reactivate it later.
		if (ifDanger) {
			ifDanger = false;
			speed = speedNormal;
			gameObject.SetActive (false);
			transform.position = homePosition;
		}
	}

	void OnTriggerEnter(Collider collider){
		// Trigger colliders are ignored, so only solid bodies react.
		if(collider.isTrigger)
			return;
		if (collider.tag.Equals (Tags.Player)) {
			if (isDie) {
				buttons.SetActive (true);
			} else {
				BeDanger ();
			}
		}
	}

	void OnTriggerExit(Collider collider){
		if(collider.isTrigger)
			return;
		if (collider.tag.Equals (Tags.Player)) {
			if (isDie) {
				buttons.SetActive (false);
			}
		}
	}

	public override void BeDanger(){
		idleWalkTime = 0;
		ifDanger = true;
		speed = speedDanger;
	}

	public override void BeDie(int dieType){
		// A carcass keeps its collider: a second hit counts nothing again.
		if (isDie) {
			return;
		}
		anim.SetBool (Anim.DoDie, true);
		isDie = true;
		PlaceManager.instance.AddChangeObj (homeTag, 1 ,wpType);
		CheckCatchDieType (dieType, Wuping.YezixieFresh);
	}

	public override void BeCatch(){
		// With a full pack nothing changes, so the carcass and its buttons stay.
		if (HandWupingManager.instance.CheckPackIsFull (1)) {
			LookImageManager.instance.ShowLookImage (ImageMsg.PackageFull);
			return;
		} 
		buttons.SetActive(false);
		gameObject.SetActive(false);
		// Resetting here means the next SetActive(true) from the home brings back a live, calm
		// animal.
		anim.SetBool (Anim.DoDie, false);
		isDie = false;
		ifDanger = false;
		speed = speedNormal;
		transform.position = homePosition;
		HandWupingManager.instance.AddHandThing (Wuping.YezixieFresh, 1);
		LookDetailNewManager.instance.GetOneWuping(Wuping.YezixieFresh,1);
		TaskManager.instance.CheckGetSomeThing (Wuping.YezixieFresh, 1);

		PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop ();
	}

	public override void BeActive(Vector3 homePos){
		buttons.SetActive(false);
		speed = speedNormal;
		anim.SetBool (Anim.DoDie, false);
		anim.SetFloat (Anim.Speed, 0);

		homePosition = homePos;
		transform.position = homePosition;
		isDie = false;
		ifDanger = false;
		gameObject.SetActive (true);
	}

	public override void BeHidden(){
		gameObject.SetActive (false);
	}
}
