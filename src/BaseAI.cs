/*
 * Base for the animal components: it holds the state flags they share and declares virtual hooks
 * for danger, death, catching, activation, hiding, damage and water, all doing nothing by default,
 * so callers can invoke any hook on any subclass.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseAI : MonoBehaviour {

    public bool isDie = false;
    public bool ifDanger = false;
    public string animName;
    public GameObject buttons;

    protected string homeTag;
    protected float wpType;
    public bool followPeople = false;
    /// <summary>
    /// Cleared by DaeyuAI and FishAI each time they are reactivated through BeActive.
    /// </summary>
    public List<int>lastSeaEnterHashCode = new List<int>();

    public virtual void BeDanger() { }
    public virtual void BeDie(int dieType) { }
    public virtual void BeCatch() { }
    public virtual void SetGone() { }
    /// <summary>
    /// The tag and type stored here are what BirdAI, DaeyuAI and FishAI pass to
    /// PlaceManager.AddChangeObj when they die or are beaten.
    /// </summary>
    public virtual void SetHomeTag(string tag, float type)
    {
        homeTag = tag;
        wpType = type;
    }
    public virtual void BeActive(Vector3 homePos) { }
    public virtual void BeHidden() { }
    public virtual void SetWolfDamage(int hitDamage, Vector3 hitPoint) { }
    public virtual void BeActiveFlyPoint(Vector3[] points) { }
    public virtual void EnterWater() { }
    public virtual void OutWater() { }

    /// <summary>
    /// dieType is the ThrowThing that killed the animal and selects which quest counter gets
    /// credited: stone, Zhucha or Gong; any other value credits nothing.
    /// </summary>
    protected void CheckCatchDieType(int dieType, Wuping wp)
    {
        // Each matching branch credits exactly one caught item to its counter.
        if (dieType == (int)ThrowThing.ThrowStone)
        {
            TaskManager.instance.CheckCatchThingByStone(wp, 1);
        }
        else if (dieType == (int)ThrowThing.ThrowZuzi)
        {
            TaskManager.instance.CheckCatchThingByZhucha(wp, 1);
        }
        else if (dieType == (int)ThrowThing.ThrowArrow)
        {
            TaskManager.instance.CheckCatchThingByGong(wp, 1);
        }
    }
}
