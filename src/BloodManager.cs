/*
 * Flashes a blood overlay: four images fade in one after another, stay for about a second, then
 * fade out, after which the overlay is disabled. ShowBlood restarts the sequence from fully
 * transparent images on every call, and scaled time means the effect halts while Time.timeScale is
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodManager : MonoBehaviour
{
    public static BloodManager instance;
    public GameObject bloodObjs;
    public Image[] bloods;
    bool show = false;
    /// <summary>
    /// Number of images fading in; grows to 4 in 0.1 second steps, so bloods needs at least four
    /// entries.
    /// </summary>
    int shownCount = 0;
    float nextShowTime = 0;
    private float showTotalTime = 1f;
    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!show)
        {
            return;
        }

        if (showTotalTime > 0)
        {
            showTotalTime -= Time.deltaTime;
            if (shownCount < 4)
            {
                nextShowTime -= Time.deltaTime;
                if (nextShowTime <= 0)
                {
                    shownCount++;
                    nextShowTime = 0.1f;
                }
            }
            for (int i = 0; i < shownCount; i++)
            {
                Color c = bloods[i].color;
                if (c.a < 1)
                {
                    // Alpha rises 5 per second, so each image is opaque about 0.2 seconds after it
                    // appears.
                    bloods[i].color = new Color(1, 1, 1, bloods[i].color.a + 5 * Time.deltaTime);
                }
            }
        }
        else
        {
            for (int i = 0; i < shownCount; i++)
            {
                Color c = bloods[i].color;
                if (c.a > 0)
                {
                    bloods[i].color = new Color(1, 1, 1, bloods[i].color.a - 5 * Time.deltaTime);
                }
            }
            // Only the first image is checked: it started fading in first, so its alpha is at
            // least the others' and it reaches zero last.
            if (bloods[0].color.a <= 0)
            {
                Reset();
            }
        }
    }

    void Reset()
    {
        show = false;
        bloodObjs.SetActive(false);
    }

    public void ShowBlood()
    {
        show = true;
        for (int i = 0; i < bloods.Length; i++)
        {
            bloods[i].color = new Color(1, 1, 1, 0);
        }
        shownCount = 0;
        nextShowTime = 0;
        showTotalTime = 1f;
        bloodObjs.SetActive(true);
    }
}
