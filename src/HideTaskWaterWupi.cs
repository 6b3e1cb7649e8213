/*
 * Controls the spring for the SecretWater task. On Start it registers itself as
 * HideTaskManager.waterSignPoint. After 1.5 s it shows full or empty water depending on whether
 * progress is at least 2, then asks the manager to check the sign stones. FinishTheTask switches
 * to full water, sets progress to 2, adds a map icon and starts the fade that Update runs.
 */
using UnityEngine;
using System.Collections;
using RavingBots.Water2D;
/*
 *   小岛中的泉水
 * 
 */
public class HideTaskWaterWupi : BaseWupi {

	public Transform[] fourPoints;

	public GameObject fullWaterObj;
	public GameObject emptyWaterObj;
	public Water2DMaterialScaler waterMesh;
	private bool comeWater = false;
	private float comeWaterTime = 4;
	void Start()
	{
		HideTaskManager.instance.waterSignPoint = this; 
		StartCoroutine(CheckSignStoneStatus());
	}
	void Update()
	{
		if(comeWater)
		{
			//伸长时间
			comeWaterTime -= Time.deltaTime;
			// Transparency rises by 0.1 per second over the 4 s window, reaching about 0.4. It is
			// then set to exactly 0.4 and the scaler is disabled.
			waterMesh.Transparency += Time.deltaTime * 0.1f;
			if(comeWaterTime <= 0)
			{

				waterMesh.Transparency = 0.4f;
				waterMesh.enabled = false;
				comeWater = false;
			}
		}
	}

	public void FinishTheTask()
	{
		comeWater = true;
		waterMesh.Transparency = 0;
		fullWaterObj.SetActive(true);
		emptyWaterObj.SetActive(false);
		HideTaskManager.instance.SetTaskToEnd(HideTask.SecretWater,2);
		// The icon is added only when mapTag has an entry for key 5. Otherwise the task still
		// completes without an icon.
		if(PlaceConstants.mapTag.ContainsKey(5))
		{
			MapManager.instance.BuildNewItemShowIcon(tag,transform.position,1,BuildUtil.GetMapSprite(PlaceConstants.mapTag[5]));
		}
	}

	IEnumerator CheckSignStoneStatus()
	{
		yield return new WaitForSeconds(1.5f);
		if(HideTaskManager.instance.GetTaskEnd(HideTask.SecretWater) >= 2)
		{
			//已经显示了
			if(PlaceConstants.mapTag.ContainsKey(5))
			{
				MapManager.instance.BuildNewItemShowIcon(tag,transform.position,1,BuildUtil.GetMapSprite(PlaceConstants.mapTag[5]));
			}
			fullWaterObj.SetActive(true);
			// When the spring loads already full, there is no fade; the scaler is switched off 0.2
			// s later.
			StartCoroutine(LazyHideWaterScaler());
			emptyWaterObj.SetActive(false);
		}
		else
		{
			fullWaterObj.SetActive(false);
			emptyWaterObj.SetActive(true);
		}
		HideTaskManager.instance.CheckTheWaterSignStatus();
	}

	IEnumerator LazyHideWaterScaler()
	{
		yield return new WaitForSeconds(0.2f);
		waterMesh.enabled = false;
	}
}
