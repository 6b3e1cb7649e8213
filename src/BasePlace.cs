using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Level data of one island: start point, objects to place, what traps catch and where, and the
/// tasks the board can give. Made with new by PlaceUtil.LoadPlaceData, so it is a plain class;
/// Place1 to Place4 override what their level has. Every list defaults to empty, never null, and
/// callers only read what they get, so the PlaceN tables are shared static data. Nothing here
/// calls the engine: ListNewObjDatas is also read on the save thread.
/// </summary>
public abstract class BasePlace
{
	/// <summary>
	/// Where the player stands on a first visit or after a reset.
	/// </summary>
	public virtual Vector3 GetPeoplePos()
	{
		return new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Camera background, what shows beyond the level.
	/// </summary>
	public virtual Color GetCameraColor()
	{
		return new Color(0, 0, 0, 1);
	}

	/// <summary>
	/// BuildUtil.GetBuildEnity ids of the recipe rows shown in this level; other rows are hidden.
	/// </summary>
	public virtual List<int> ListObjCanBuild()
	{
		return new List<int>();
	}

	/// <summary>
	/// Seconds outdoors per 1 health lost: [0] at night, [1] in heavy rain. Both are divisors, so
	/// both must be above 0.
	/// </summary>
	public virtual float[] GetHealthCutValue()
	{
		return new float[]{ 30f, 20f };
	}

	/// <summary>
	/// Rain of the level for WeatherManager.SetRainProperty: [0] chance from 0 to 1 that a new
	/// weather spell is rain, [1] highest rain level (2 rain, 3 heavy rain).
	/// </summary>
	public virtual float[] GetRainProperty()
	{
		return new float[]{ 0.3f, 3f };
	}

	/// <summary>
	/// Resources path of the prefab holding the ScenePlayBackSound, or null for none. A level with
	/// HideTask.HelpOldMan must have one.
	/// </summary>
	public virtual string GetSceneSound()
	{
		return null;
	}

	/// <summary>
	/// Bird perches; the key is the scale field of a "252,scale,x,y,z" BirdHome entry. Keys must be
	/// unique, and each array needs at least 2 points for the bird to fly.
	/// </summary>
	public virtual Dictionary<float, Vector3[]> ListBirdPoints()
	{
		return new Dictionary<float, Vector3[]>();
	}

	/// <summary>
	/// Objects as "type,scale,x,y,z", type a key of PlaceConstants.prefabMap. The index is the
	/// object's tag in the save ("tag_" + index), so entries are only ever added at the end.
	/// </summary>
	public virtual string[] ListNewObjDatas()
	{
		return new string[0];
	}

	/// <summary>
	/// What a treasure chest can hold; BaoxiangManager walks it forward, up to 4 items.
	/// </summary>
	public virtual List<Wuping> ListBaoxiangWupings()
	{
		return new List<Wuping>();
	}

	/// <summary>
	/// Per trap, what it can catch, tried in order; the first that passes its roll is caught.
	/// </summary>
	public virtual Dictionary<BuildThing, Wuping[]> ListTrap2Wuping()
	{
		return new Dictionary<BuildThing, Wuping[]>();
	}

	/// <summary>
	/// Chance from 0 to 1 of each trap catch; a catch missing here is never caught.
	/// </summary>
	public virtual Dictionary<Wuping, float> ListTrapWupingCatchProbability()
	{
		return new Dictionary<Wuping, float>();
	}

	/// <summary>
	/// Areas where a trap works, "minX|maxX|minZ|maxZ" in world x and z. A trap type with no zone
	/// works nowhere.
	/// </summary>
	public virtual Dictionary<BuildThing, string[]> ListTrapZone()
	{
		return new Dictionary<BuildThing, string[]>();
	}

	/// <summary>
	/// Rows of the "where is it" panel; only keys of PlaceConstants.couldFindWuping whose object
	/// types this level places.
	/// </summary>
	public virtual List<Wuping> ListCouldFindWupings()
	{
		return new List<Wuping>();
	}

	// 任务 tasks. Every value is a non-empty array of "count-diff" strings, e.g. "3-2" is 3 times
	// at difficulty 2. Across all lists a level needs at least 4 distinct tasks, or
	// TaskUtil.ProduceNewTask never ends; ListTaskCanGet is the stage always reached.

	public virtual Dictionary<BuildThing, string[]> ListTaskCanBuild()
	{
		return new Dictionary<BuildThing, string[]>();
	}

	/// <summary>
	/// Only task types without an item (SlideFloorWood, DrinkWaterInRiver, AddFireWood, Trust*):
	/// a type listed here is unique on the board by type alone.
	/// </summary>
	public virtual Dictionary<TaskType, string[]> ListOtherTasks()
	{
		return new Dictionary<TaskType, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanToolStoneCatch()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanToolZhuchaCatch()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanToolGongCatch()
	{
		return new Dictionary<Wuping, string[]>();
	}

	/// <summary>
	/// Keys must be catches of this level's ListTrap2Wuping.
	/// </summary>
	public virtual Dictionary<Wuping, string[]> ListTaskCanToolTrapCatch()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanCook()
	{
		return new Dictionary<Wuping, string[]>();
	}

	/// <summary>
	/// Only WolfObj, LiegouObj and DaeyuObj count; empty means no fight tasks.
	/// </summary>
	public virtual Dictionary<Wuping, string[]> ListTaskCanFight()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanEat()
	{
		return new Dictionary<Wuping, string[]>();
	}

	public virtual Dictionary<Wuping, string[]> ListTaskCanGet()
	{
		return new Dictionary<Wuping, string[]>();
	}
}
