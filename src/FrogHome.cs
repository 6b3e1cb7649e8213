/*
 * Acts as a frog's home. A fleeing frog that reaches this trigger is hidden through SetGone and
 * shown again after frogGoneTime seconds, and during training step 8 it is told to come back.
 * Awake pairs home and frog by writing a name built from this object's hash code into the frog's
 * animName, so only a BaseAI with that name is accepted.
 */
using UnityEngine;

public class FrogHome : BaseHome
{
    float frogGoneTime = AnimalRetTime.FrogTime;
    public GameObject frog;
    string matchFrogName;

    void Awake()
    {
        matchFrogName = gameObject.GetHashCode() + "_" + Animals.Frog.ToString();
        frog.GetComponent<BaseAI>().animName = matchFrogName;

        // Level 0 waits only 3 seconds.
        if (GameData.gameLevel == 0)
        {
            frogGoneTime = 3;
        }
    }
	void FixedUpdate ()
    {
        if (frogGone)
        {
            frogGoneTime -= Time.deltaTime;
            if (frogGoneTime <= 0)
            {
                frog.SetActive(true);
                frogGone = false;

                if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 8)
                {
                    frog.GetComponent<FrogAI>().TrainOnCome();
                }
            }
        }
	}
    void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        // Dead or calm frogs pass through without being taken in; each take-in restarts the timer.
        if (collider.tag.Equals(Tags.Frog) && matchFrogName.Equals(collider.GetComponent<BaseAI>().animName))
        {
            if (collider.GetComponent<BaseAI>().isDie)
            {
                return;
            }
            if (!collider.GetComponent<BaseAI>().ifDanger)
            {
                return;
            }
            frogGone = true;
            frogGoneTime = AnimalRetTime.FrogTime;
            if (GameData.gameLevel == 0)
            {
                frogGoneTime = 3;
            }
            collider.GetComponent<BaseAI>().SetGone();
        }
    }
}
