/*
 * Makes the object rock briefly when the player leaves its trigger. It turns on the rotation
 * tween, and Update turns it off after 0.5 seconds.
 */
using System;
using UnityEngine;

public class BaseMoveWupi : BaseWupi
{
	public TweenRotation tweenRotation;

	private bool shakeStart;

	private float shakeTime = 0.5f;

	private void Update()
	{
		if (!this.shakeStart)
		{
			return;
		}
		this.shakeTime -= Time.deltaTime;
		if (this.shakeTime <= 0f)
		{
			if (this.tweenRotation != null)
			{
				this.tweenRotation.enabled = false;
			}
			this.shakeStart = false;
		}
	}

	private void OnTriggerExit(Collider collider)
	{
		if (Tags.Player.Equals(collider.tag) && this.tweenRotation != null)
		{
			this.tweenRotation.enabled = true;
			this.shakeStart = true;
			// Leaving the trigger again restarts the full 0.5-second shake.
			this.shakeTime = 0.5f;
		}
	}
}
