/*
 * Sends its linked animal away when that animal arrives alarmed, then brings it back after a
 * delay. Awake gives the animal a name built from this home's hash code. OnTriggerEnter accepts
 * only the animal carrying that name, and FixedUpdate counts down sijiaosheGoneTime before
 * reactivating it.
 */
using UnityEngine;

public class SijiaosheHome : BaseHome {

    public GameObject frog;
    private string matchSijiaosheName = null;
    private float sijiaosheGoneTime = AnimalRetTime.SijiaosheTime;

    private void Awake()
    {
        // Ties the name to this home object, so animals from other homes with the same tag do not
        // match.
        matchSijiaosheName = gameObject.GetHashCode()+"_"+Animals.Sijiaoshe;
        frog.GetComponent<BaseAI>().animName = matchSijiaosheName;
    }
    void FixedUpdate()
    {
        if (frogGone)
        {
            sijiaosheGoneTime -= Time.deltaTime;
            if (sijiaosheGoneTime <= 0)
            {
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
        if (collider.tag.Equals(Tags.Sijiaoshe))
        {
            if (matchSijiaosheName.Equals(collider.GetComponent<BaseAI>().animName))
            {
                if (collider.GetComponent<BaseAI>().isDie)
                {
                    return;
                }
                if (!collider.GetComponent<BaseAI>().ifDanger)
                {
                    return;
                }
                // Each accepted arrival restarts the countdown at the full return delay.
                frogGone = true;
                sijiaosheGoneTime = AnimalRetTime.SijiaosheTime;
                collider.GetComponent<BaseAI>().SetGone();
            }
        }
    }
}
