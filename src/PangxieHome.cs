/*
 * Hides a fleeing paired animal that reaches this trigger and shows it again after pangxieGoneTime
 * seconds. It reuses the frogGone flag and the Frog tag, and pairs with its animal by writing a
 * hash-code-based name into that animal's animName in Awake.
 */
using UnityEngine;

public class PangxieHome : BaseHome
{
    float pangxieGoneTime = AnimalRetTime.PangxieTime;
    public GameObject pangxie;
    string matchPangxieName;

    void Awake()
    {
        matchPangxieName = gameObject.GetHashCode() + "_" + Animals.Pangxie.ToString();
        pangxie.GetComponent<BaseAI>().animName = matchPangxieName;
    }
    void FixedUpdate()
    {
        if (frogGone)
        {
            pangxieGoneTime -= Time.deltaTime;
            if (pangxieGoneTime <= 0)
            {
                pangxie.SetActive(true);
                frogGone = false;
            }
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        // Only the paired, live, fleeing animal is taken in; each take-in restarts the full
        // PangxieTime countdown.
        if (collider.tag.Equals(Tags.Frog) && matchPangxieName.Equals(collider.GetComponent<BaseAI>().animName))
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
            pangxieGoneTime = AnimalRetTime.PangxieTime;
            collider.GetComponent<BaseAI>().SetGone();
        }
    }
}
