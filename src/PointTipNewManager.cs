/*
 * Shows one pulsing highlight image over a chosen UI rectangle, with a single shared instance kept
 * in the static field. GiveThePointTip copies the target's position and size onto rect, sets alpha
 * to 0 and turns the image on. Update then fades the alpha up and down every frame until the timer
 * runs out or SetDisable is called. Nothing happens in Update until GiveThePointTip has set
 * pointStart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PointTipNewManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later copies of the component do not replace it.
    /// </summary>
    public static PointTipNewManager instance;
    public Image image;
    public RectTransform rect;

    private bool always;
    private bool alphaUp = true;
    /// <summary>
    /// Alpha units per second, so one fade from 0 to 1 takes about 0.25 s.
    /// </summary>
    private float alphaSpeed = 4f;
    /// <summary>
    /// Seconds left before the tip hides itself; counted down only while always is false.
    /// </summary>
    private float showTime;
    private bool pointStart;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        image.enabled = false;
    }

    void Update()
    {
        if (!pointStart)
        {
            return;
        }
        if (!always)
        {
            showTime -= Time.deltaTime;
            if(showTime <= 0)
            {
                SetDisable();
            }
        }
        // Alpha is not clamped, so it can pass 1 or drop below 0 by up to one frame's step before
        // the direction flips.
        if (alphaUp)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b,
                 image.color.a + Time.deltaTime * alphaSpeed);
            if (image.color.a >= 1)
            {
                alphaUp = false;
            }
        }
        else
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b,
                image.color.a - Time.deltaTime * alphaSpeed);
            if (image.color.a <= 0)
            {
                alphaUp = true;
            }
        }
    }


    //给予一个即将覆盖的面积，和持续时间
    public void GiveThePointTip(RectTransform rt,PointTipTime type)
    {
        // Timed types map to 1 s for BitTime, 2 s for LittleTime, 4 s for NormalTime and 6 s for
        // any other value.
        if (PointTipTime.AlwaysTime.Equals(type))
        {
            always = true;
            showTime = -1f;
        }
        else
        {
            if (PointTipTime.BitTime.Equals(type))
            {
                showTime = 1f;
            }
            else if (PointTipTime.LittleTime.Equals(type))
            {
                showTime = 2f;
            }
            else if (PointTipTime.NormalTime.Equals(type))
            {
                showTime = 4f;
            }
            else
            {
                showTime = 6f;
            }
            always = false;
        }
        pointStart = true;
        alphaUp = true;
        // Copies world position and sizeDelta, so the tip covers the target only when both rects
        // share the same anchors and scale.
        rect.position = rt.position;
        rect.sizeDelta = rt.sizeDelta;
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        image.enabled = true;
    }

    public void SetDisable()
    {
        image.enabled = false;
        always = false;
        pointStart = false;
    }
}
