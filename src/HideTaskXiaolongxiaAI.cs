/*
 * Drives a creature that wanders around a home point and flees faster when the player touches it.
 * Each FixedUpdate first counts down the danger time. IdleWalk then picks a new direction when its
 * timer runs out, and ToMove steps along that direction. Player contact or BeDanger doubles the
 * speed for 5 seconds. The first contact also sets Catch100Longxia progress to 1 if it was 0.
 * EnterWater and OutWater switch colliders and sprites on or off, while BeActive and BeHidden
 * place, activate or deactivate the object.
 */
using UnityEngine;
/**
 * 隐藏任务的AI
 * 小龙虾
 * 
 */
public class HideTaskXiaolongxiaAI : BaseAI {
	
	private float speed = Speed.FishSpeed; //这个是移动速度
	private Vector3 centerPos;  //动物出生地点
	private float dangerTime = 0;
	public float distance = 1;
	private float speedNormal = Speed.FishSpeed;
	private float speedDanger = Speed.FishSpeed*2;
	private float preMoveX; //预备向那个方向移动
	private float preMoveY; //预备向那个方向移动
	private bool faceRight = true;  //面向右边
	private float idleWalkTime = 0; 
	public float moveX; //如果会移动了，那么向右移动
	public float moveY; //如果会移动了，那么向右移动
	public SpriteRenderer[] body;
	public SpriteRenderer shadow;
	private SphereCollider spCollider;
	private CapsuleCollider caCollider;

	public Wuping fishType;
	
	void Awake()
	{
		centerPos = transform.position;
		spCollider = GetComponent<SphereCollider>();
		caCollider = GetComponent<CapsuleCollider>();
	}
	
	void FixedUpdate() 
	{
		// A dead creature neither counts down nor moves.
		if(isDie)return;
		if(dangerTime > 0)
		{
			dangerTime -= Time.deltaTime;
			if(dangerTime <=0)
			{
				speed = speedNormal;
				ifDanger = false;
				dangerTime = 0;
			}
		}
		IdleWalk(); 
		ToMove();  
	}
	
	private void ToMove()
	{
		if(preMoveX == 0 && preMoveY == 0)return;
		// The direction is normalized, so (10,0) and (3,4) both move speed * deltaTime per tick.
		float dis = Mathf.Sqrt(preMoveX*preMoveX+preMoveY*preMoveY);
		if(dis > 0)
		{
			moveX = (speed*Time.deltaTime*preMoveX/dis);        
			moveY = (speed*Time.deltaTime*preMoveY/dis);    
			// Facing changes only on a nonzero horizontal step. Purely vertical moves keep the
			// last facing.
			if(moveX > 0 && faceRight == false)  //朝右走
			{
				SetFaceRight(true);
			}
			else if(moveX <0 && faceRight == true)
			{
				SetFaceRight(false);
			}
			transform.position += new Vector3(moveX,0,moveY);
		}
		 
	}
	private void IdleWalk()
	{
		if(idleWalkTime > 0)
		{
			idleWalkTime -= Time.deltaTime;
			return;
		}
		//朝四个方向散步
		if(Random.Range(0,10) > 5)
		{
			preMoveX = 0;
		}
		else
		{
			// Beyond distance from home, the creature is steered back. For example, 1.5 units
			// right of home with distance 1 gives -10.
			if(transform.position.x - centerPos.x > distance)
			{
				preMoveX = -10;
			}
			else if(transform.position.x - centerPos.x < -distance)
			{
				preMoveX = 10 ;
			}
			else
				preMoveX = Random.Range(-10f,10f) ;
		}
		
		if(Random.Range(0,10) > 5)
		{
			preMoveY = 0;
		}
		else
		{
			if(transform.position.z - centerPos.z > distance)
			{
				preMoveY = -10;
			}
			else if(transform.position.z - centerPos.z < -distance)
			{
				preMoveY = 10 ;
			}
			else
				preMoveY = Random.Range(-10f,10f) ;
		}
		
		// These hold the raw values only until ToMove, in the same FixedUpdate, replaces them with
		// per-tick steps.
		moveX = preMoveX;
		moveY = preMoveY;
		
		// A full stop rests for 3 s. Any motion, or danger mode, picks a new direction after 1 s.
		if(preMoveX == 0 && preMoveY == 0 && !ifDanger)
		{
			idleWalkTime = 3; 
		}
		else
		{
			idleWalkTime = 1; 	
		}
		
	}
	//设置朝向左右
	public void SetFaceRight(bool right)
	{
		faceRight = right;
		if(faceRight) 
		{
			// A scale of -1 on x mirrors all child sprites to face left.
			transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			transform.localScale = new Vector3(-1,1,1);
		}
	}
	
	void OnTriggerEnter(Collider collider) 
	{
		// Other triggers are ignored, so only solid colliders count as contact.
		if(collider.isTrigger)return;
		if(collider.tag.Equals(Tags.Player))
		{
			idleWalkTime = 0; 
			ifDanger = true;  //危险模式
			dangerTime = 5;
			speed = speedDanger;
			int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.Catch100Longxia);
			if(taskEnd == 0)
			{
				HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.Catch100Longxia,1);

			}
		}
	}
	
	void OnTriggerExit(Collider collider) 
	{

	}
	
	//进入到水中，开始活动
	public override void EnterWater()
	{
		// In water the capsule becomes solid and the sphere is enabled, so the player can touch
		// the creature.
		caCollider.isTrigger = false;
		spCollider.enabled = true;
		for(int i=0;i< body.Length;i++)
		{
			body[i].enabled = true;
		}
		shadow.enabled = true;
	}
	
	//离开水中，停止活动，躲起来
	public override  void OutWater()
	{
		caCollider.isTrigger = true;
		spCollider.enabled = false;
		for(int i=0;i< body.Length;i++)
		{
			body[i].enabled = false;
		}
		shadow.enabled = false;
	}
	
	//烟雾警报
	public override void BeDanger()
	{
		//依然停留原地
		idleWalkTime = 0; 
		ifDanger = true;  //危险模式
		dangerTime = 5;
		speed = speedDanger;
	}
	
	//出来喘口气
	public override void BeActive(Vector3 homePos)
	{
		speed = speedNormal;
		centerPos = homePos;
		isDie = false;
		ifDanger = false;
		// The creature restarts at the given home point, which also becomes the new wander center.
		transform.position = centerPos;
		//活动起来
		EnterWater();
		gameObject.SetActive(true);
	}
	//进入洞中
	public override void BeHidden()
	{
		gameObject.SetActive(false);
	}
}
