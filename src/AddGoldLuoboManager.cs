/*
 * Plays an animated counter when gold luobo are awarded: the amount slides in, the counter ticks
 * from the old stored total up to the new one, then the panel pulses and fades out. A phase value
 * picks what each frame does, and unscaled time keeps the animation running while Time.timeScale
 * is 0. SetAddGoldShow writes the new total to PrefsUtil at once, so the stored value is final
 * before the animation ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddGoldLuoboManager : MonoBehaviour
{
    public static AddGoldLuoboManager instance;
    public RectTransform content;
    public Text numText;
    public Image luoboIcon;
    Vector2 startPosition;
    /// <summary>
    /// Phase: 0 idle, 1 slide-in, 2 counting up, 3 pulse and fade.
    /// </summary>
    int startShow = 0;
    float startShowTime = 0;
    float timeBetween;
    float nowTimeBetween;
    int lastGold;
    int addGold;
    int nowAddGold;
    /// <summary>
    /// Seconds the whole count-up takes, split evenly over the added amount.
    /// </summary>
    private float addNumTotalTime = 1;

    void Awake()
    {
        startPosition = content.anchoredPosition;
        if (instance == null)
        {
            instance = this;
        }
    }

    void Update()
    {
        if (startShow == 0)
        {
            return;
        }
        else if (startShow == 1)
        {
            startShowTime -= Time.unscaledDeltaTime;
            // Moves right 30 units per second, 60 in total over the 2 second phase.
            content.anchoredPosition += new Vector2(30 * Time.unscaledDeltaTime, 0);
            if (startShowTime <= 0)
            {
                numText.text = string.Empty + lastGold;
                startShow = 2;
            }
        }
        else if (startShow == 2)
        {
            timeBetween -= Time.unscaledDeltaTime;
            if (timeBetween <= 0)
            {
                timeBetween = nowTimeBetween;
                nowAddGold++;
                // Each tick adds one, so for num 4 the text goes from the old total up by four
                // steps, 0.25 seconds apart.
                numText.text = string.Empty + (lastGold + nowAddGold);
                addGold--;
                if (addGold <= 0)
                {
                    startShow = 3;
                    // From 2.5 to 2 seconds nothing changes, from 2 to 1.7 the content grows, from
                    // 1.7 to 1.4 it shrinks back, and below 0.5 alpha drops 2 per second, reaching
                    // 0 as the time runs out.
                    startShowTime = 2.5f;
                }
            }
        }
        else if (startShow == 3)
        {
            startShowTime -= Time.unscaledDeltaTime;
            if (startShowTime < 0.5f)
            {
                numText.color = new Color(numText.color.r, numText.color.g, numText.color.b, numText.color.a - Time.unscaledDeltaTime * 2);
                luoboIcon.color = new Color(luoboIcon.color.r, luoboIcon.color.g, luoboIcon.color.b, luoboIcon.color.a - Time.unscaledDeltaTime * 2);
            }
            else if (startShowTime < 1.7f && startShowTime >= 1.4f)
            {
                content.localScale -= Time.unscaledDeltaTime * new Vector3(1, 1, 1);
            }
            else if (startShowTime < 2 && startShowTime >= 1.7f)
            {
                content.localScale += Time.unscaledDeltaTime * new Vector3(1, 1, 1);
            }
            if (startShowTime <= 0)
            {
                EndShow();
            }
        }
    }

    public void SetAddGoldShow(int num)
    {
        // Zero awards are ignored, which also keeps the division below from dividing by zero.
        if (num == 0)
        {
            return;
        }
        numText.text = "+" + num;
        startShowTime = 2;
        startShow = 1;
        content.anchoredPosition = startPosition;
        numText.color = new Color(numText.color.r, numText.color.g, numText.color.b, 1);
        luoboIcon.color = new Color(luoboIcon.color.r, luoboIcon.color.g, luoboIcon.color.b, 1);
        content.localScale = new Vector3(1, 1, 1);
        content.gameObject.SetActive(true);

        // Read before adding, so the count-up starts from the old total.
        lastGold = PrefsUtil.GetGoldLuoboNum();
        PrefsUtil.AddGoldLuoboNum(num);

        addGold = num;
        nowAddGold = 0;
        nowTimeBetween = addNumTotalTime / addGold;
        timeBetween = nowTimeBetween;
    }

    void EndShow()
    {
        startShow = 0;
        content.gameObject.SetActive(false);
    }
}
