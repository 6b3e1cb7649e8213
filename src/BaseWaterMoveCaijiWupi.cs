using System;
using UnityEngine;

/// <summary>
/// 在水中的可采集物体（类似蘑菇）
/// </summary>
public class BaseWaterMoveCaijiWupi : BaseCaijiWupi
{
	// 移动相关
	private bool shakeStart;
	private float toX;
	private float toY;
	private float shakeTime = 0.5f;
	private float maxSpeed = 0.5f;

	void Update()
	{
		if (!shakeStart)
		{
			return;
		}

		// shakeTime starts at 1 and falls to 0, so the step size shrinks linearly; total drift is
		// about maxSpeed * 0.5, e.g. 0.25 units.
		shakeTime -= Time.deltaTime;
		this.transform.position += new Vector3(toX * Time.deltaTime * shakeTime, 0, toY * Time.deltaTime * shakeTime);
		if (shakeTime <= 0)
		{
			shakeStart = false;
			toX = 0f;
			toY = 0f;
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if (!isCanCaiji)
		{
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			// A touch during an ongoing drift does not reset the direction and timer mid-motion,
			// but the player still gets the buttons.
			if (!shakeStart && collider.GetComponent<PeoplePlayer>().intoWater)
			{
				// 人物需要在船上，能让物品跳动
				float dx = transform.position.x - collider.transform.position.x;
				float dz = transform.position.z - collider.transform.position.z;
				float distance = (float)Math.Sqrt(dx * dx + dz * dz);
				if (distance > 0f)
				{
					// Unit direction away from the player scaled by maxSpeed; the distance > 0 check
					// avoids dividing by zero when both sit on the same x/z point.
					toX = maxSpeed * dx / distance;
					toY = maxSpeed * dz / distance;
					shakeStart = true;
					shakeTime = 1f;
				}
			}

			// Buttons show for any player touch, on the boat or not; only the drift needs
			// intoWater.
			buttons.SetActive(true);
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (!isCanCaiji)
		{
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			buttons.SetActive(false);
		}
	}
}
