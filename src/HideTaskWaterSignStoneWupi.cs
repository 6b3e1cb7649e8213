/*
 * A placeable stone that registers itself in HideTaskManager.waterSignStones, so the manager can
 * check the stones that are placed. Picking it up hides its sign and removes it from that table.
 * Putting it down re-adds it and asks the manager to check again. Once SecretWater progress
 * reaches 2, the stone can no longer be picked and its buttons stay hidden. BeShow restores
 * position, scale and status when loading.
 */
using UnityEngine;
using System.Collections;
/*
 * 水中的标志石
 * 
 */
public class HideTaskWaterSignStoneWupi : BaseFloorWupi {

	public GameObject signObj;
	private string key;
	void Start()
	{
		colliders = GetComponents<Collider>();

		// The key comes from this instance's hash code, so each stone gets its own entry. The
		// ContainsKey guard keeps Add from throwing on a duplicate key.
		key = "signStone_"+this.GetHashCode();
		if(!HideTaskManager.instance.waterSignStones.ContainsKey(key))
		{
			HideTaskManager.instance.waterSignStones.Add(key,this);
		}
	}

	public void SetSignEnable()
	{
		signObj.SetActive(true);
	}

	public override void StartPick()
	{
		// A progress of 2 or more freezes the stone in place.
		bool springRestored =  HideTaskManager.instance.GetTaskEnd(HideTask.SecretWater) >= 2;
		if(springRestored)return;
		signObj.SetActive(false);
		if(HideTaskManager.instance.waterSignStones.ContainsKey(key))
		{
			HideTaskManager.instance.waterSignStones.Remove(key);
		}
		base.StartPick();
	}

	public override void SureToPut()
	{
		if(!HideTaskManager.instance.waterSignStones.ContainsKey(key))
		{
			HideTaskManager.instance.waterSignStones.Add(key,this);
		}
		
		base.SureToPut();
		// The check runs after the stone is back in the table, so it sees the stone as placed.
		HideTaskManager.instance.CheckTheWaterSignStatus();
	}

	void OnTriggerEnter(Collider collider) 
	{
		bool springRestored =  HideTaskManager.instance.GetTaskEnd(HideTask.SecretWater) >= 2;
		if(springRestored)return;
		if(Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(true);
		} 
	}

	public override void BeShow(Vector3 pos,float scal,string tag,int status, bool isFirstBuild)
	{
		nameTag = tag;
		transform.position = pos;
		if(scal > 0)
		{
			transform.localScale = new Vector3(scal,scal,scal);
			if(buttons != null)buttons.transform.localScale = new Vector3(1,1,1);
		}
		else if(scal < 0)
		{
		    // A negative scale mirrors the stone: x keeps the negative value while y and z turn
		    // positive. Giving the buttons x = -1 cancels the mirror for them.
		    transform.localScale = new Vector3(scal,-scal,-scal);
			if(buttons != null)buttons.transform.localScale = new Vector3(-1,1,1);
		}
		else 
			transform.localScale = new Vector3(1,1,1);
		// Status 0 shows the stone with its sign hidden and checks again after 1 s. Any other
		// status hides the whole object.
		if(status == 0)
		{
			signObj.SetActive(false);
			gameObject.SetActive(true);
			StartCoroutine(WaitCheckStatus());
		}
		else
			gameObject.SetActive(false);
		
		isShow = true;
	}

	IEnumerator WaitCheckStatus()
	{
		yield return new WaitForSeconds(1);
		HideTaskManager.instance.CheckTheWaterSignStatus();
	}

}
