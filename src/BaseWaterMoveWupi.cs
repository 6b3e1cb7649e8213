/*
 * Pushes a floating object away from the player when a player whose intoWater flag is set touches
 * it. OnTriggerEnter sets a direction of length maxSpeed and a one-second timer, and Update moves
 * the object on x/z by a step scaled by the time left, so the drift slows to a stop.
 */
using System;
using UnityEngine;

/// <summary>
/// 在水中的物体，会晃动
/// </summary>
public class BaseWaterMoveWupi : BaseWupi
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
		if (shakeStart)
		{
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			if (collider.GetComponent<PeoplePlayer>().intoWater)
			{
				// 人物需要在船上，能让物品跳动
				float dx = transform.position.x - collider.transform.position.x;
				float dz = transform.position.z - collider.transform.position.z;
				float distance = (float)Math.Sqrt(dx * dx + dz * dz);
				if (distance > 0f)
				{
					toX = maxSpeed * dx / distance;
					toY = maxSpeed * dz / distance;
					shakeStart = true;
					shakeTime = 1f;
				}
			}
		}
	}
}
