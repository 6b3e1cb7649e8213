/*
 * Keeps a list of registered FireWupi objects so that one call can reach all of them. FastPlay
 * passes a time value to each fire, and the two Train methods set every fire's lifeTime and scale.
 * The Train methods act only when GameData.gameLevel is 0 or below.
 */
using System.Collections.Generic;
using UnityEngine;

public class FireManager : MonoBehaviour
{
    public static FireManager instance;

    private List<FireWupi> fires = new List<FireWupi>();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void AddNewFire(FireWupi fire)
    {
        // Duplicates are not checked, so a fire added twice is handled twice by FastPlay.
        fires.Add(fire);
    }

    public void RemoveFire(FireWupi fire)
    {
        fires.Remove(fire);
    }

    public void FastPlay(float leftTime)
    {
        for (int i = 0; i < fires.Count; i++)
        {
            fires[i].FastPlayFire(leftTime);
        }
    }

    public void TrainToMiddleFire()
    {
        // Levels above 0 return at once.
        if (GameData.gameLevel>0)
        {
            return;
        }

        for (int i = 0; i < fires.Count; i++)
        {
            // The larger preset uses a lifeTime of 250 and scale 1.75. TrainToLittleFire resets
            // these to 100 and 1.
            fires[i].lifeTime = 250;
            fires[i].SetFireScale(1.75f);
        }
    }

    public void TrainToLittleFire()
    {
        if (GameData.gameLevel > 0)
        {
            return;
        }

        for (int i = 0; i < fires.Count; i++)
        {
            fires[i].lifeTime = 100;
            fires[i].SetFireScale(1);
        }
    }

}
