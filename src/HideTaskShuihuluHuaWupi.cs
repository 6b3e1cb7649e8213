/*
 * Makes an item drift away from a player who touches it while in water, and shows its buttons only
 * once the TasteOfHoney task has started. OnTriggerEnter sets a push direction and a timer, Update
 * uses them up, and OnTriggerExit hides the buttons. All trigger handling is skipped while
 * isCanCaiji is false.
 */
using UnityEngine;

/// <summary>
/// 水葫芦花采集
/// </summary>
public class HideTaskShuihuluHuaWupi : BaseCaijiWupi
{
	private bool shakeStart = false;

	private float toX;
	private float toY;
	private float shakeTime = 0.5f;
	private float maxSpeed = 0.5f;
	void Update()
	{
		if(!shakeStart){return;}
		//开始摇摆
		shakeTime -= Time.deltaTime;
		// The step shrinks as shakeTime counts down from 1 to 0. For example, after 0.5 s the
		// drift is half its starting speed.
		transform.position += new Vector3(toX*Time.deltaTime*shakeTime,0,toY*Time.deltaTime*shakeTime);
		if(shakeTime <= 0)
		{
			shakeStart = false;
			toX = 0;
			toY = 0;
		}
	}

	void OnTriggerEnter(Collider collider) 
	{
		if(!isCanCaiji){return;}
		if(Tags.Player.Equals(collider.tag))
		{
			// A flower still drifting is not pushed again, but its buttons are still shown.
			if(!shakeStart && collider.GetComponent<PeoplePlayer>().intoWater)
			{
				float ofx = transform.position.x - collider.transform.position.x;
				float ofy = transform.position.z - collider.transform.position.z;
				float dis = Mathf.Sqrt(ofx*ofx+ofy*ofy);
				if(dis > 0f)
				{
					// This is the unit direction away from the player, scaled by maxSpeed: an
					// offset of (3,4) gives dis 5 and a push of (0.3,0.4). At zero distance no
					// drift starts.
					toX = maxSpeed*ofx /dis;
					toY = maxSpeed*ofy /dis;
					shakeStart = true;
					shakeTime = 1f;
				}
			}

			//检查是否开始
			int taskEnd =  HideTaskManager.instance.GetTaskEnd(HideTask.TasteOfHoney);
			// A progress value above 0 means the task has begun. At 0 the buttons stay hidden.
			if(taskEnd > 0)
			{
				//开始了
				buttons.SetActive(true);
			}
		}
	}
	
	void OnTriggerExit(Collider collider) 
	{
		if(!isCanCaiji){return;}
		if(Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(false);
		} 
	}
}
