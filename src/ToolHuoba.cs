/*
 * Shows a countdown for a burning Huoba and ends it when the count reaches 0. FixedUpdate removes
 * one from time each time timeBetween, which drains at WeatherManager level × deltaTime, crosses
 * 0. The count starts at totalTime (180). At redTime (60) the text turns orange and PeoplePlayer
 * gets the small-fire scale, and refuelling is allowed only below that mark. Alpha 1 marks the
 * Huoba as lit (IfHuobaFire), while restored saves start dimmed at 0.4.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ToolHuoba : MonoBehaviour
{
    public Image image;
    public Image[] otherImages;
    public Text timeText;
    public int time;
    private int totalTime = 180;//发出火的时间
    private int redTime = 60;//红色火的时间
    private float timeBetween = 1;

    private void FixedUpdate()
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        if(timeBetween > 0)
        {
            // The drain rate scales with weather level. At level 2 one count passes every 0.5 s,
            // so 180 counts last 90 s. At level 0 the count never drops.
            timeBetween -= (WeatherManager.instance.level * Time.deltaTime);
            if(timeBetween <= 0)
            {
                timeBetween = 1;
                time--;
                SetLeftTime(time);
                if (time <= 0)
                {
                    PeoplePlayer.instance.HuobaEndTime();
                    this.gameObject.SetActive(false);
                }
                else if(redTime == time)//转为小火
                {
                    timeText.color = new Color(1, 0.8f, 0, timeText.color.a);
                    PeoplePlayer.instance.ChangeHuobaScale(false);
                }
            }
        }
    }

    public void CutTime(float leftTime)
    {
        if (this.gameObject.activeSelf)
        {
            // The fraction is dropped, so 12.7 removes 12. A result at or below 0 is clamped to 0
            // and ends the Huoba like a normal burn-out.
            time -= (int)leftTime;
            if(time <= 0)
            {
                time = 0;
                PeoplePlayer.instance.HuobaEndTime();
                this.gameObject.SetActive(false);
            }
        }
        
    }

    public void SetToolHuobaEnable()
    {
        if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 18)
        {
            TrainManager.instance.FinishTheTask();
        }

        // A new Huoba always starts full and white at alpha 1, so IfHuobaFire reports true; 180
        // shows as "3:00".
        time = totalTime;
        timeBetween = 1;
        timeText.color = new Color(1, 1, 1, timeText.color.a);
        SetColorAlpha(1);
        SetLeftTime(time);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 开启
    /// </summary>
    /// <param name="savenum"></param>
    public void SetSaveDataEnable(int savenum)
    {
        // A saved count of 0 or less leaves the Huoba hidden. Otherwise, color and fire scale are
        // chosen by whether the count is at or below redTime.
        if(savenum > 0)
        {
            time = savenum;
            timeBetween = 1;
            if (redTime >= time)
            {
                timeText.color = new Color(1, 0.8f, 0, timeText.color.a);
                PeoplePlayer.instance.ChangeHuobaScale(false);
            }
            else
            {
                timeText.color = new Color(1, 1, 1, timeText.color.a);
                PeoplePlayer.instance.ChangeHuobaScale(true);
            }
            SetColorAlpha(0.4f);
            SetLeftTime(time);
            this.gameObject.SetActive(true);
        }
        
    }

    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="alpha"></param>
    public void SetColorAlpha(float alpha)
    {
        // The main image is forced to white, while the other images and the text keep their RGB
        // and take only the new alpha.
        image.color = new Color(1, 1, 1, alpha);
        for (int i = 0; i < otherImages.Length; i++)
        {
            otherImages[i].color = new Color(otherImages[i].color.r, otherImages[i].color.g, otherImages[i].color.b, alpha);
        }
        timeText.color = new Color(timeText.color.r, timeText.color.g, timeText.color.b, alpha);
    }

    private void SetLeftTime(int leftTime)
    {
        // Formats as minutes:seconds with two-digit seconds: 65 gives "1:05" and 130 gives "2:10".
        int fen = leftTime / 60;
        int miao = leftTime % 60;
        if (miao < 10)
        {
            timeText.text = fen + ":0" + miao;
        }
        else
        {
            timeText.text = fen + ":" + miao;
        }
    }

    /// <summary>
    /// 判断是否有火
    /// </summary>
    /// <returns></returns>
    public bool IfHuobaFire()
    {
        if (this.gameObject.activeSelf)
        {
            // Exact comparison with 1, which only SetColorAlpha(1) produces here; the dimmed 0.4
            // state counts as not lit.
            if(image.color.a == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是否火大
    /// </summary>
    /// <returns></returns>
    public bool IfBigHuoba()
    {
        if (this.gameObject.activeSelf)
        {
            if(redTime < time)//火大
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 往火种中放置柴火
    /// </summary>
    public void ResetHuobaTime()
    {
        if (this.gameObject.activeSelf)
        {
            // Refuelling is refused at redTime exactly, as well as above it; those cases show the
            // FireIsBig text instead.
            if (time < redTime)
            {
                Dictionary<Wuping, int> needCailiao = new Dictionary<Wuping, int>
                {
                   {Wuping.FireWood,1},
                   {Wuping.Shuzhi,1}
                };
                // Goes ahead only when CheckIfLoseCailiao returns false for one FireWood plus one
                // Shuzhi. Both are then spent, and the Huoba goes back to 180, white, with the
                // big-fire scale.
                if (!HandWupingManager.instance.CheckIfLoseCailiao(needCailiao))
                {
                    LookDetailNewManager.instance.CostWuping(needCailiao);
                    HandWupingManager.instance.RemoveHandAndYingdiCailiao(needCailiao);
                    
                    time = totalTime;
                    timeText.color = new Color(1, 1, 1, timeText.color.a);
                    SetLeftTime(time);
                    
                    PeoplePlayer.instance.ChangeHuobaScale(true);
                }
            }
            else
            {
                LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.FireIsBig));
            }
        }
    }

    public void BuildNewFire()
    {
        if (this.gameObject.activeSelf)
        {
            // Uses the build recipe with id -1. Nothing happens unless its materials pass the
            // check and its prefab name is non-null.
            BuildEnity recipe = BuildUtil.GetBuildEnity(-1);
            if (!HandWupingManager.instance.CheckIfLoseCailiao(recipe.needCailiao))
            {
                string prefabName = BuildUtil.GetPrefabName(recipe.buildThing);
                if (prefabName != null)
                {
                    PeoplePlayer.instance.ToReadyBuild(PrefabUtil.ProducePrefab(prefabName));
                    ActionManager.instance.Build();
                    ActionManager.instance.HideHuobaBtn();
                    // Commits the build with the recipe and the player's lastMyYingdi after build
                    // mode has started.
                    HandWupingManager.instance.SureBuildThing(recipe, PeoplePlayer.instance.lastMyYingdi);
                }
            }
        }
    }
}
