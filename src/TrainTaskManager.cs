/*
 * Shows the tutorial step's title as a banner and fades teaching images in and out. ShowText sets
 * the string at zero alpha; one frame later it sizes the backing to the text and starts a short
 * pop animation in Update. HideText hides the banner at once. ShowTipImage1 or ShowTipImage2 fades
 * the shared images in, and HideTipImage fades them out, after which both tip objects are
 * deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainTaskManager : MonoBehaviour
{
    public static TrainTaskManager instance;

    public Transform textTran;
    public RectTransform backRect;
    public Image backImage;
    public Text text;
    /// <summary>
    /// Seconds left in the banner's pop animation, set to 0.6 by ShowText.
    /// </summary>
    private float time = 0f;
    private bool isShow = false;

    public GameObject tipImage1;
    public GameObject tipImage2;
    /// <summary>
    /// Images faded together for either tip. images[0] alone decides when fading stops, so the
    /// array must not be empty.
    /// </summary>
    public Image[] images;
    private bool isShowImage = false;
    private bool startShowImage = false;
    private bool toUp = true;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Update()
    {
        #region 剧情菜单
        if (isShow)
        {
            if(time > 0f)
            {
                // The backing fades in at 3 alpha per second up to 0.9 and is set to exactly 0.9
                // when the animation ends.
                if (backImage.color.a < 0.9f)
                {
                    backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, backImage.color.a + Time.deltaTime * 3f);
                }

                // Scale grows by 0.7 per second for the first 0.3 seconds, then shrinks at the
                // same rate. From a scale of 1 it peaks near 1.21 and is snapped back to 1 at the
                // end.
                if(time > 0.3f)
                {
                    textTran.localScale += new Vector3(Time.deltaTime * 0.7f, Time.deltaTime * 0.7f, Time.deltaTime * 0.7f);
                }
                else
                {
                    textTran.localScale -= new Vector3(Time.deltaTime * 0.7f, Time.deltaTime * 0.7f, Time.deltaTime * 0.7f);
                }
                time -= Time.deltaTime;
                if (time <= 0f)
                {
                    textTran.localScale = new Vector3(1f, 1f, 1f);
                    backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, 0.9f);
                    isShow = false;
                }
            }
            // Text alpha rises by 2 per second and reaches 1 in about 0.5 seconds, before the
            // 0.6-second animation ends.
            if (text.color.a < 1f)
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + Time.deltaTime * 2f);
            }
        }
        #endregion
        #region 教学展示
        if (isShowImage)
        {
            //先渐变出现
            if (startShowImage)
            {
                Color oriColor = images[0].color;
                // The fade-in runs at 0.5 per second until images[0] reaches 0.8, about 1.6
                // seconds from zero.
                if (oriColor.a < 0.8f)
                {
                    for (int i = 0; i < images.Length; i++)
                    {
                        images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, images[i].color.a + Time.deltaTime * 0.5f);
                    }
                }
            }
            else
            {
                for (int i = 0; i < images.Length; i++)
                {
                    images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, images[i].color.a - Time.deltaTime * 0.5f);
                }

                // The fade-out also runs at 0.5 per second, so from 0.8 the objects are
                // deactivated after about 1.6 seconds.
                if(images[0].color.a <= 0f)
                {
                    RealHideImage();
                }
            }
        }
        #endregion
    }

    public void ShowText(string msg)
    {
        time = 0.6f;
        toUp = true;
        text.text = msg;

        backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, 0f);
        text.color = new Color(text.color.r, text.color.g, text.color.b, 0f);
        backImage.gameObject.SetActive(true);
        text.gameObject.SetActive(true);
        StartCoroutine(LazyShowText());
    }
    /// <summary>
    /// The width is read one frame after the string is set, and the backing is made 22 units wider;
    /// the pop animation starts only then.
    /// </summary>
    IEnumerator LazyShowText()
    {
        yield return null;
        float width = text.GetComponent<RectTransform>().sizeDelta.x + 22f;
        isShow = true;
        backRect.sizeDelta = new Vector2(width, backRect.sizeDelta.y);
    }

    public void HideText()
    {
        // Hides the banner at once and stops any pop animation still running.
        isShow = false;
        backImage.gameObject.SetActive(false);
        text.gameObject.SetActive(false);
    }

    public void ShowTipImage1()
    {
        // Alpha is reset to 0 first, so each show fades in from nothing.
        for (int i = 0; i < images.Length; i++)
        {
            images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, 0f);
        }

        startShowImage = true;
        isShowImage = true;
        tipImage1.SetActive(true);
    }

    public void ShowTipImage2()
    {
        for (int i = 0; i < images.Length; i++)
        {
            images[i].color = new Color(images[i].color.r, images[i].color.g, images[i].color.b, 0f);
        }

        startShowImage = true;
        isShowImage = true;
        tipImage2.SetActive(true);
    }

    public void HideTipImage()
    {
        // Only flips the direction; Update fades the images out and then calls RealHideImage.
        startShowImage = false;
    }

    private void RealHideImage()
    {
        tipImage1.SetActive(false);
        tipImage2.SetActive(false);
    }
}
