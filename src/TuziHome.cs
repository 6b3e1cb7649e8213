/*
 * Removes its linked animal when that animal arrives alarmed and reactivates it after tuziGoneTime
 * seconds. The link is a name set in Awake from this home's hash code and Animals.Tuzi.
 * OnTriggerEnter ignores any Tuzi-tagged collider that lacks that name, is dead, or is calm.
 */
using UnityEngine;

public class TuziHome : BaseHome {

    public GameObject frog;
    private string matchTuziName = null;
    private float tuziGoneTime = AnimalRetTime.TuziTime;

    private void Awake()
    {
        matchTuziName = gameObject.GetHashCode()+"_"+Animals.Tuzi;
        frog.GetComponent<BaseAI>().animName = matchTuziName;
    }
    void FixedUpdate()
    {
        if (frogGone)
        {
            tuziGoneTime -= Time.deltaTime;
            if (tuziGoneTime <= 0)
            {
                // frog is the same object whose name was set in Awake, so this restores the animal
                // that SetGone switched off.
                frog.SetActive(true);
                frogGone = false;
            }
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        //调整的碰撞体不检测
        if (collider.isTrigger)
        {
            return;
        }
        if (collider.tag.Equals(Tags.Tuzi))
        {
            if (matchTuziName.Equals(collider.GetComponent<BaseAI>().animName))
            {
                if (collider.GetComponent<BaseAI>().isDie)
                {
                    return;
                }
                if (!collider.GetComponent<BaseAI>().ifDanger)
                {
                    return;
                }
                // Each arrival restarts the countdown at the full delay.
                frogGone = true;
                tuziGoneTime = AnimalRetTime.TuziTime;
                collider.GetComponent<BaseAI>().SetGone();
            }
        }
    }
}
