/*
 * Decides, each time a home is shown, whether the animal tied to it appears or stays hidden.
 * BeShow picks between baseAI.BeActive, BeActiveFlyPoint and BeHidden using the animal kind,
 * weather level, time of day, day count, a first-build flag and random rolls. Start does a
 * separate setup for the frog home on level 0. BeHidden deactivates the home only when the animal
 * is not following the player. Both show and hide clear baseHome.frogGone.
 */
using System;
using UnityEngine;

public class BaseHomeWupi : BaseWupi
{
	/// <summary>
	/// Receives every spawn decision: each branch in BeShow ends in exactly one call on it.
	/// </summary>
	public BaseAI baseAI;

	public Transform home;

	public Animals animal;

	public BaseHome baseHome;

	private void Start()
	{
		// Only level 0 sets itself up here; on other levels the home waits for BeShow.
		if (GameData.gameLevel != 0)
		{
			return;
		}
		if (Animals.Frog.Equals(this.animal))
		{
			this.nameTag = "frogHome";
			// Passes 250f as the second argument, where BeShow passes wpType instead.
			this.baseAI.SetHomeTag(this.nameTag, 250f);
			this.baseAI.BeActive(this.home.position);
		}
	}

	/// <summary>
	/// A nonzero status makes the animal hidden without any roll. The home object is activated in
	/// every case.
	/// </summary>
	public override void BeShow(Vector3 pos, float scal, string tag, int status, bool isFirstBuild)
	{
		if (this.baseHome != null)
		{
			// Cleared here and in BeHidden, so each show or hide starts with frogGone false.
			this.baseHome.frogGone = false;
		}
		this.nameTag = tag;
		this.baseAI.SetHomeTag(tag, this.wpType);
		transform.position = pos;
		if (status == 0)
		{
			if (Animals.Bird.Equals(this.animal))
			{
				// A bird with a fixed home is always active there, skipping every roll below.
				if (this.home != null)
				{
					this.baseAI.BeActive(this.home.position);
				}
				else if (UnityEngine.Random.Range(0, 10) > 5)
				{
					if (DayManager.instance.currentType > 0)
					{
						this.baseAI.BeHidden();
					}
					else if (PlaceConstants.birdBirth.Contains(this.wpType) && PlaceManager.instance.birdPoints.ContainsKey(scal))
					{
						// The roll must beat twice the weather level: at level 1 it needs more
						// than 2, so it passes 7 times in 10. At level 5 or higher it can never
						// pass.
						if (UnityEngine.Random.Range(0, 10) > WeatherManager.instance.level * 2f)
						{
							if (!DayManager.instance.IfNight())
							{
								// The fly point is looked up with scal as the key, checked above.
								// By day the bird flies 60% of the time; at night it flies 20% of
								// the time.
								if (UnityEngine.Random.Range(0, 10) > 3)
								{
									this.baseAI.BeActiveFlyPoint(PlaceManager.instance.birdPoints[scal]);
								}
								else
								{
									this.baseAI.BeHidden();
								}
							}
							else if (UnityEngine.Random.Range(0, 10) > 7)
							{
								this.baseAI.BeActiveFlyPoint(PlaceManager.instance.birdPoints[scal]);
							}
							else
							{
								this.baseAI.BeHidden();
							}
						}
						else
						{
							this.baseAI.BeHidden();
						}
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else
				{
					this.baseAI.BeHidden();
				}
			}
			else
			{
				// Fish and Xiaolongxia share one rule: active 30% of the time, in any weather and
				// at any hour.
				if (Animals.Fish.Equals(this.animal) || Animals.Xiaolongxia.Equals(this.animal))
				{
					if (UnityEngine.Random.Range(0, 10) > 6)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Tuzi.Equals(this.animal))
				{
					// A weather level above 2 hides these animals. Otherwise they appear 20% of
					// the time, and only by day.
					if (WeatherManager.instance.level > 2f)
					{
						this.baseAI.BeHidden();
					}
					else if (UnityEngine.Random.Range(0, 10) > 7 && !DayManager.instance.IfNight())
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Frog.Equals(this.animal))
				{
					if (WeatherManager.instance.level > 2f)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else if (UnityEngine.Random.Range(0, 10) > 5)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Wolf.Equals(this.animal))
				{
					// Wolves never appear on a first build, in weather above level 2 or before day
					// 4. After that they appear 70% of the time at night and 10% by day.
					if (isFirstBuild || WeatherManager.instance.level > 2f || HealthManager.instance.dayNum < 4)
					{
						this.baseAI.BeHidden();
					}
					else if (DayManager.instance.IfNight())
					{
						if (UnityEngine.Random.Range(0, 10) > 2)
						{
							this.baseAI.BeActive(this.home.position);
						}
						else
						{
							this.baseAI.BeHidden();
						}
					}
					else if (UnityEngine.Random.Range(0, 10) > 8)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Sijiaoshe.Equals(this.animal))
				{
					if (UnityEngine.Random.Range(0, 10) > 5)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Liegou.Equals(this.animal))
				{
					// Liegou uses the opposite timing to the wolf: 10% at night and 40% by day,
					// and it is allowed from day 3.
					if (isFirstBuild || WeatherManager.instance.level > 2f || HealthManager.instance.dayNum < 3)
					{
						this.baseAI.BeHidden();
					}
					else if (DayManager.instance.IfNight())
					{
						if (UnityEngine.Random.Range(0, 10) > 8)
						{
							this.baseAI.BeActive(this.home.position);
						}
						else
						{
							this.baseAI.BeHidden();
						}
					}
					else if (UnityEngine.Random.Range(0, 10) > 5)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Pangxie.Equals(this.animal))
				{
					if (UnityEngine.Random.Range(0, 10) > 6)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Yezixie.Equals(this.animal))
				{
					if (WeatherManager.instance.level > 2f)
					{
						this.baseAI.BeHidden();
					}
					else if (UnityEngine.Random.Range(0, 10) > 6)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Dalongxia.Equals(this.animal))
				{
					if (UnityEngine.Random.Range(0, 10) > 8)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Daeyu.Equals(this.animal))
				{
					// Daeyu has no weather check. From day 3 it appears 10% of the time at night
					// and 20% by day.
					if (isFirstBuild || HealthManager.instance.dayNum < 3)
					{
						this.baseAI.BeHidden();
					}
					else if (DayManager.instance.IfNight())
					{
						if (UnityEngine.Random.Range(0, 10) > 8)
						{
							this.baseAI.BeActive(this.home.position);
						}
						else
						{
							this.baseAI.BeHidden();
						}
					}
					else if (UnityEngine.Random.Range(0, 10) > 7)
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else if (Animals.Yeya.Equals(this.animal))
				{
					if (WeatherManager.instance.level > 2f)
					{
						this.baseAI.BeHidden();
					}
					else if (UnityEngine.Random.Range(0, 10) > 8 && !DayManager.instance.IfNight())
					{
						this.baseAI.BeActive(this.home.position);
					}
					else
					{
						this.baseAI.BeHidden();
					}
				}
				else
				{
					// Any animal kind not listed above is hidden.
					this.baseAI.BeHidden();
				}
			}
		}
		else
		{
			this.baseAI.BeHidden();
		}
		// Runs after every branch. The home stays active and visible, and only the animal's state
		// differs.
		gameObject.SetActive(true);
		this.isShow = true;
	}

	public override void BeHidden()
	{
		// While the animal follows the player, the call returns early, so the home stays active
		// and isShow stays true.
		if (this.baseAI.followPeople)
		{
			return;
		}
		this.isShow = false;
		if (this.baseHome != null)
		{
			this.baseHome.frogGone = false;
		}
		gameObject.SetActive(false);
	}
}
