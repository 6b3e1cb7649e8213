/*
 * Runs two independent UI jobs from Update. While GameData.gameLevel is above 0, every 10 seconds
 * it compares the HealthManager values myShiwuNum, myWaterNum and myHealthNum against their
 * Constants thresholds. If all three pass, it hides dangerZone and may have DeyeTalkManager speak
 * one hint. If any fails, it speaks TinengDanger, shows an icon per failing stat and keeps
 * dangerZone over the player's head. It also shows timed tip text: ShowText starts it, Update
 * fades and counts it down, and HideText ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GMManager : MonoBehaviour
{
    /// <summary>
    /// The first GMManager to wake keeps this slot; a later instance leaves it unchanged but is not
    /// destroyed.
    /// </summary>
    public static GMManager instance;

    public RectTransform backRect;
    public Image backImage;
    public Text text;

    /// <summary>
    /// Seconds left for the current tip; Update counts it down only while isShow is true.
    /// </summary>
    private float time;
    /// <summary>
    /// Set true one frame after ShowText, by LazyShowText, so the countdown starts only after the
    /// background width is fixed.
    /// </summary>
    private bool isShow;

    private Transform headTopTran;

    public RectTransform dangerZone; //危险指示
    public GameObject foodDangerIcon;
    public GameObject waterDangerIcon;
    public GameObject healthDangerIcon;
    /// <summary>
    /// While true, Update moves dangerZone every frame, not only at each 10-second check.
    /// </summary>
    private bool inDanger; //是否一直在危险中
    
    /// <summary>
    /// Seconds until the next check. Each check resets it to a literal 10, so an inspector value
    /// here only changes when the first check happens.
    /// </summary>
    public float dangerCheckTime = 10f;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start ()
    {
        // Cached once here, so PeoplePlayer.instance must already be set when Start runs.
        headTopTran = PeoplePlayer.instance.GetHeadTopPoint();
    }

    void Update ()
    {
        if (GameData.gameLevel > 0)
        {
            if (dangerZone == null)
            {
                // This returns from the whole of Update, so while dangerZone is unset and
                // gameLevel is above 0, tips from ShowText also stop counting down.
                return;
            }
            dangerCheckTime -= Time.deltaTime;
            if (dangerCheckTime <= 0)
            {
                dangerCheckTime = 10f;
                // Safe only when all three stats are at or above their thresholds; one stat below
                // its threshold selects the danger branch.
                if (HealthManager.instance.myShiwuNum >= Constants.shiwuDangerMax &&
                    HealthManager.instance.myWaterNum >= Constants.waterDangerMax &&
                    HealthManager.instance.myHealthNum >= Constants.healthDangerMax)
                {
                    inDanger = false;
                    if (dangerZone.gameObject.activeSelf)
                    {
                        dangerZone.gameObject.SetActive(false);
                    }
                    
                    // At most one hint is spoken per check, namely the first case that matches, in
                    // this order: danger animals, food below 3× its threshold, water below 2.5×,
                    // health below 2×, myTiliNum below 250, weather, then night. For example, food
                    // under 3× wins even when water is also low.
                    if (GameData.gameLevel > 0)
                    {
                        //如果有危险生物在靠近
                        if (PeoplePlayer.instance.inDangerNum > 0)
                        {
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.RunWithDangerAnimal);
                        }
                        else if (HealthManager.instance.myShiwuNum < Constants.shiwuDangerMax * 3)
                        {
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.InHungry);
                        }
                        else if (HealthManager.instance.myWaterNum < Constants.waterDangerMax * 2.5f)
                        {
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.InThirsty);
                        }
                        else if (HealthManager.instance.myHealthNum < Constants.healthDangerMax * 2)
                        {
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.InLowHealthy);
                        }
                        else if (HealthManager.instance.myTiliNum < 250)
                        {
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.InLowPower);
                        }

                        else if (WeatherManager.instance.level > 2)
                        {
                            // Any weather level above 2 takes this branch even when the player has
                            // a lastMyYingdi or lastMyFire, so the night case is never reached in
                            // that weather.
                            if (PeoplePlayer.instance.lastMyYingdi == null
                                && PeoplePlayer.instance.lastMyFire == null)
                            {
                                DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.OutWhenRain);
                            }
                        }
                        else if (DayManager.instance.IfNight())
                        {
                            if (PeoplePlayer.instance.lastMyYingdi == null
                                && PeoplePlayer.instance.lastMyFire == null)
                            {
                                DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.OutWhenNight);
                            }
                        }
                    }
                }
                else
                {
                    if (GameData.gameLevel > 0)
                    {
                        // Spoken again at every check, every 10 seconds, for as long as any stat
                        // stays below its threshold.
                        DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.TinengDanger);
                    }
                    inDanger = true;
                    // Each icon follows only its own stat, so several icons can show at the same
                    // time.
                    if(HealthManager.instance.myShiwuNum < Constants.shiwuDangerMax)
                    {
                        if(foodDangerIcon.activeSelf == false)
                        {
                            foodDangerIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (foodDangerIcon.activeSelf)
                        {
                            foodDangerIcon.SetActive(false);
                        }
                    }
                    if (HealthManager.instance.myWaterNum < Constants.waterDangerMax)
                    {
                        if (waterDangerIcon.activeSelf == false)
                        {
                            waterDangerIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (waterDangerIcon.activeSelf)
                        {
                            waterDangerIcon.SetActive(false);
                        }
                    }
                    if (HealthManager.instance.myHealthNum < Constants.healthDangerMax)
                    {
                        if (healthDangerIcon.activeSelf == false)
                        {
                            healthDangerIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (healthDangerIcon.activeSelf)
                        {
                            healthDangerIcon.SetActive(false);
                        }
                    }
                    if (dangerZone.gameObject.activeSelf == false)
                    {
                        dangerZone.gameObject.SetActive(true);
                    }
                }
                // Runs after either branch, so speed is reset and death is tested only once per
                // check cycle.
                PeoplePlayer.instance.ResetSpeed();
                if (HealthManager.instance.IfDie())
                {
                    ExitManager.instance.OpenGameOver();
                }
            }
            
            if (inDanger)
            {
                // Converts the head-top world point to screen pixels so the danger marker follows
                // the player on screen.
                dangerZone.position = Camera.main.WorldToScreenPoint(headTopTran.position);
            }
        }

        //用来显示提示文本
        if (isShow && time > 0)
        {
            // Unscaled time keeps tips counting down and fading while Time.timeScale is 0.
            time -= Time.unscaledDeltaTime;
            // Fade-out lasts the last 0.25 s: text alpha drops 4 per second, which is 1 over that
            // span, and background alpha drops 3.2 per second, which is 0.8.
            if (time <= 0.25f)
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.unscaledDeltaTime * 4);
                backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, backImage.color.a - Time.unscaledDeltaTime * 3.2f);
            }
            else
            {
                Color color = text.color;

                // The fade-in runs only while the text is below full alpha. The background rises
                // at the same time, at 3.2 per second, so it ends near 0.8 when the text reaches
                // 1.
                if(color.a < 1)
                {
                    text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + Time.unscaledDeltaTime * 4);
                    backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b, backImage.color.a + Time.unscaledDeltaTime * 3.2f);
                }
            }
            if (time <= 0)
            {
                HideText();
            }
        }
    }

    /// <summary>
    /// Restarts any tip that is already showing. Both alphas go to 0 so the new message fades in
    /// from invisible.
    /// </summary>
    public void ShowText(string msg,float showTime)
    {
        time = showTime;
        text.text = msg;
        backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b,0);
        text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
        backImage.gameObject.SetActive(true);
        StartCoroutine(LazyShowText());
    }

    IEnumerator LazyShowText()
    {
        // Waits one frame so the Text's RectTransform has had a frame to update before its width
        // is read.
        yield return null;
        // Adds 20 to the text width; for example, text 180 wide gives a background 200 wide.
        float backWidth = text.GetComponent<RectTransform>().sizeDelta.x + 20;
        isShow = true;
        backRect.sizeDelta = new Vector2(backWidth, backRect.sizeDelta.y);
    }

    public void HideText()
    {
        // Zeroing time and isShow stops the fade and countdown code in Update.
        time = 0;
        isShow = false;
        backImage.gameObject.SetActive(false);
    }
}
