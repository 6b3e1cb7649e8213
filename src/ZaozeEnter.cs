/*
 * Marks a water volume. When fish, frogs, DaEyu, thrown stones, Zuzi, arrows or the player pass
 * through its trigger, it records this volume's transform hash code in the object's
 * lastSeaEnterHashCode list and calls EnterWater. On exit it removes that code and calls OutWater
 * only once the list is empty, so overlapping volumes act as one body of water. For example,
 * entering A then B gives [A, B]; leaving A leaves [B] and keeps the object in water; leaving B
 * empties the list and calls OutWater.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ZaozeEnter : MonoBehaviour
{

	void OnTriggerEnter(Collider collider)
	{
		if (Tags.Fish.Equals(collider.tag) || Tags.Frog.Equals(collider.tag) || Tags.DaEyu.Equals(collider.tag))
		{
			// Animals count with their solid collider; a fish's trigger collider counts only while
			// the fish is in no volume yet.
			if (!collider.isTrigger ||
			(Tags.Fish.Equals(collider.tag) && collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Count < 1))
			{
				// The Contains check keeps one entry per volume, so a repeated enter still needs
				// only one exit to clear it.
				if (!collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Add(transform.GetHashCode());
				}
				collider.GetComponent<BaseAI>().EnterWater();
			}
		}

		// Trigger colliders stop here, so only a non-trigger collider tagged Player reaches the
		// player branch.
		if (collider.isTrigger)
		{
			if (Tags.ThrowStone.Equals(collider.tag))
			{
				if (!collider.GetComponent<ThrowStone>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowStone>().lastSeaEnterHashCode.Add(transform.GetHashCode());
				}
				collider.GetComponent<ThrowStone>().EnterWater();
			}
			else if (Tags.ThrowZuzi.Equals(collider.tag))
			{
				if (!collider.GetComponent<ThrowZuzi>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowZuzi>().lastSeaEnterHashCode.Add(transform.GetHashCode());
				}
				collider.GetComponent<ThrowZuzi>().EnterWater();
			}
			else if (Tags.ThrowArrow.Equals(collider.tag))
			{
				if (!collider.GetComponent<ThrowArrow>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowArrow>().lastSeaEnterHashCode.Add(transform.GetHashCode());
				}
				collider.GetComponent<ThrowArrow>().EnterWater();
			}
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			// The hash is recorded on the PeoplePlayer singleton, while EnterWater(2) is called on
			// the collider's own component.
			if (!PeoplePlayer.instance.lastSeaEnterHashCode.Contains(transform.GetHashCode()))
			{
				PeoplePlayer.instance.lastSeaEnterHashCode.Add(transform.GetHashCode());
			}
			collider.GetComponent<PeoplePlayer>().EnterWater(2);
		}
	}


	void OnTriggerExit(Collider collider)
	{
		// Animals leave the water only through their solid collider.
		if (!collider.isTrigger)
		{
			if (Tags.Fish.Equals(collider.tag) || Tags.Frog.Equals(collider.tag) || Tags.DaEyu.Equals(collider.tag))
			{
				if (collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Remove(transform.GetHashCode());
				}
				if (collider.GetComponent<BaseAI>().lastSeaEnterHashCode.Count < 1)
				{
					collider.GetComponent<BaseAI>().OutWater();
				}
			}
		}

		// Thrown objects are matched by tag and follow the same remove-then-check-empty rule as
		// the animals above.
		if (collider.isTrigger)
		{
			if (Tags.ThrowStone.Equals(collider.tag))
			{
				if (collider.GetComponent<ThrowStone>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowStone>().lastSeaEnterHashCode.Remove(transform.GetHashCode());
				}
				if (collider.GetComponent<ThrowStone>().lastSeaEnterHashCode.Count < 1)
				{
					collider.GetComponent<ThrowStone>().OutWater();
				}
			}
			else if (Tags.ThrowZuzi.Equals(collider.tag))
			{
				if (collider.GetComponent<ThrowZuzi>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowZuzi>().lastSeaEnterHashCode.Remove(transform.GetHashCode());
				}
				if (collider.GetComponent<ThrowZuzi>().lastSeaEnterHashCode.Count < 1)
				{
					collider.GetComponent<ThrowZuzi>().OutWater();
				}
			}
			else if (Tags.ThrowArrow.Equals(collider.tag))
			{
				if (collider.GetComponent<ThrowArrow>().lastSeaEnterHashCode.Contains(transform.GetHashCode()))
				{
					collider.GetComponent<ThrowArrow>().lastSeaEnterHashCode.Remove(transform.GetHashCode());
				}
				if (collider.GetComponent<ThrowArrow>().lastSeaEnterHashCode.Count < 1)
				{
					collider.GetComponent<ThrowArrow>().OutWater();
				}
			}
			return;
		}

		if (Tags.Player.Equals(collider.tag))
		{
			if (PeoplePlayer.instance.lastSeaEnterHashCode.Contains(transform.GetHashCode()))
			{
				PeoplePlayer.instance.lastSeaEnterHashCode.Remove(transform.GetHashCode());
			}
			// OutWater waits until the player has left every volume it entered.
			if (PeoplePlayer.instance.lastSeaEnterHashCode.Count < 1)
			{
				collider.GetComponent<PeoplePlayer>().OutWater();
			}
		}
	}
}
