using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared base for wildlife behaviours; every hook is a no-op here so managers can call any of them
/// on any creature.
/// </summary>
public class BaseAI : MonoBehaviour {

    public bool isDie = false;
    public bool ifDanger = false;
    public string animName;
    public GameObject buttons;

    protected string homeTag;
    protected float wpType;
    public bool followPeople = false;
    public List<int>lastSeaEnterHashCode = new List<int>();

    public virtual void BeDanger() { }
    public virtual void BeDie(int dieType) { }
    public virtual void BeCatch() { }
    public virtual void SetGone() { }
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
    /// dieType selects which quest counter gets credited: 0 stone, 1 Zhucha, 2 Gong; any other
    /// value credits nothing.
    /// </summary>
    protected void CheckCatchDieType(int dieType, Wuping wp)
    {
        if (dieType == 0)
        {
            TaskManager.instance.CheckCatchThingByStone(wp, 1);
        }
        else if (dieType == 1)
        {
            TaskManager.instance.CheckCatchThingByZhucha(wp, 1);
        }
        else if (dieType == 2)
        {
            TaskManager.instance.CheckCatchThingByGong(wp, 1);
        }
    }
}
