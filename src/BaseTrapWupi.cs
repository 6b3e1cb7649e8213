/*
 * A placeable trap moves from a translucent preview, which ReadyToPut shows, CheckIfCanPut tests
 * and SureToPut confirms or NotToPut cancels, to a placed trap that rolls for catches once per new
 * day. The catch is kept in catchThings, which the daily roll fills, a save restores and the
 * emptying methods drain. Which of trapBefore, trapAfter or trapBroken is showing holds the trap's
 * state, and it is saved as isEnd 2, 1 or 0. The trap is listed in PlaceManager.mySaveData, in
 * trapTotals under its hash code and as a map icon under "trap_" plus its transform's hash code,
 * and picking it up or salvaging it removes all three.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class BaseTrapWupi : BaseWupi
{
    /// <summary>
    /// Picks the branch in ThinkCatchSomeThing and the materials in HuishouBrokenTrap, and is saved
    /// by name as wpName.
    /// </summary>
    public Wuping trapType;
    /// <summary>
    /// Filled in Awake. They are switched off during the preview so the ghost does not collide, and
    /// switched back on by CommInit.
    /// </summary>
    protected Collider[] colliders;
    /// <summary>
    /// Drawn at 0.75 alpha while previewing and opaque once placed. In water CommInit also moves
    /// them to the Ground layer.
    /// </summary>
    public SpriteRenderer[] allSprites;
    public SpriteRenderer shadowSprite;
    /// <summary>
    /// The three looks are never active together after a state change here. The one that is active
    /// is what GetPlaceSave records.
    /// </summary>
    public GameObject trapBefore;
    public GameObject trapAfter;
    public GameObject trapBroken;
    public BoxInput boxInput;
    /// <summary>
    /// A water trap skips the nearness check, uses lower sorting orders and plays a splash when it
    /// is placed, emptied or removed.
    /// </summary>
    public bool inWater;
    /// <summary>
    /// Display slots, one per caught unit, filled in catchThings enumeration order by
    /// ShowThingsInTrap.
    /// </summary>
    public SpriteRenderer[] catchInWupings;
    /// <summary>
    /// No new roll runs once the summed counts in catchThings reach this.
    /// </summary>
    public int catchMax = 1;

    /// <summary>
    /// Stays false until CommInit, and both Update and the trigger handlers do nothing before then.
    /// </summary>
    private bool putFinish;
    /// <summary>
    /// The day of placement or of the last emptying. It drives the same-day "nothing" rule in
    /// GetCatchThing and the break timer in ThinkCatchSomeThing.
    /// </summary>
    private int lastPutDay;
    /// <summary>
    /// The last day a catch roll ran. Update compares it with the current day to detect days that
    /// have passed.
    /// </summary>
    private int checkPutDay;

    /// <summary>
    /// Maps each caught Wuping to its count. It is saved as "Key:Value" pairs joined by commas.
    /// </summary>
    private Dictionary<Wuping, int> catchThings = new Dictionary<Wuping, int>();

    public GameObject giveUpBtn;
    public GameObject brokenBtn;

    void Awake()
    {
        // Reads only the colliders on this GameObject, not those on its children.
        colliders = GetComponents<Collider>();
    }

    void Start()
    {
        // Registering here lets the place manager collect GetPlaceSave. All three removal paths
        // take the trap out of this list again.
        PlaceManager.instance.mySaveData.Add(this);
    }

    void Update()
    {
        if (!putFinish)
        {
            return;
        }
        // A roll has already run today, so nothing happens until the day number changes.
        if (checkPutDay == HealthManager.instance.dayNum)
        {
            return;
        }
        else
        {
            // The catch-up is capped at three rolls. For example, with checkPutDay 5 and day 9 the
            // loop starts for i = 5, 6 and 7 and breaks after the third roll. Because the bound is
            // fixed when the loop starts, the update of checkPutDay inside ThinkCatchSomeThing
            // does not shorten it.
            int rollCount = 0;
            for (int i = checkPutDay; i < HealthManager.instance.dayNum; i++)
            {
                ThinkCatchSomeThing();
                rollCount++;
                if (rollCount > 2)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Walks the Wuping list for the trap type in order and rolls each one's own chance. The first
    /// success adds catchNum to that Wuping and returns true, so earlier entries get the first try.
    /// It returns false when the type has no list or every roll fails.
    /// </summary>
    private bool CommCatchThing(BuildThing trapType, int catchNum)
    {
        if (PlaceManager.instance.placeData.ListTrap2Wuping().ContainsKey(trapType))
        {
            Wuping[] useWupings = PlaceManager.instance.placeData.ListTrap2Wuping()[trapType];
            for (int i = 0; i < useWupings.Length; i++)
            {
                if (PlaceManager.instance.placeData.ListTrapWupingCatchProbability().ContainsKey(useWupings[i]))
                {
                    // The stored chance is a fraction. For example, 0.3 becomes 30, and a float
                    // drawn from 0 to 100 passes when it is below 30.
                    if (UnityEngine.Random.Range(0, 100.0f) < PlaceManager.instance.placeData.ListTrapWupingCatchProbability()[useWupings[i]] * 100)
                    {
                        if (catchThings.ContainsKey(useWupings[i]))
                        {
                            catchThings[useWupings[i]] = catchThings[useWupings[i]] + catchNum;
                        }
                        else
                        {
                            catchThings.Add(useWupings[i], catchNum);
                        }
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true, meaning a wrong place, unless the position lies strictly inside one of the
    /// type's zone rectangles. Each zone is read as "minX|maxX|minZ|maxZ". For example, zone
    /// "10|20|-5|5" and position (15, y, 0) give false, while x = 10 exactly gives true. A type
    /// with no zone list is always wrong, and level 0 is never wrong.
    /// </summary>
    private bool CheckTrapInWrongZone(BuildThing trapType, Vector3 trapPos)
    {
        if (GameData.gameLevel == 0)
        {
            return false;
        }
        if (PlaceManager.instance.placeData.ListTrapZone().ContainsKey(trapType))
        {
            foreach (var item in PlaceManager.instance.placeData.ListTrapZone()[trapType])
            {
                string[] zoneStrs = item.Split('|');
                // Entries with fewer than four fields are skipped. A field that is not a number
                // makes Convert.ToSingle throw.
                if (zoneStrs.Length > 3)
                {
                    float minX = Convert.ToSingle(zoneStrs[0], CultureInfo.InvariantCulture);
                    float maxX = Convert.ToSingle(zoneStrs[1], CultureInfo.InvariantCulture);
                    float minZ = Convert.ToSingle(zoneStrs[2], CultureInfo.InvariantCulture);
                    float maxZ = Convert.ToSingle(zoneStrs[3], CultureInfo.InvariantCulture);
                    if (trapPos.x > minX && trapPos.x < maxX && trapPos.z > minZ && trapPos.z < maxZ)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// True when the trap is closer than 15 units to the player or to any point in awayFromTrapVe3.
    /// </summary>
    private bool CheckIfNearPeople()
    {
        Vector3 trapPos = transform.position;
        if (Vector3.Distance(trapPos, PeoplePlayer.instance.transform.position) < 15f)
        {
            return true;
        }
        for (int j = 0; j < PlaceManager.instance.awayFromTrapVe3.Count; j++)
        {
            if (Vector3.Distance(trapPos, PlaceManager.instance.awayFromTrapVe3[j]) < 15f)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Runs one day's roll. Each guard below ends the day with no catch.
    /// </summary>
    private void ThinkCatchSomeThing()
    {
        // Level 0 sets both counts to exactly 2 instead of adding, so repeated calls leave the
        // same catch. This path ignores catchMax and returns before checkPutDay is updated.
        if (GameData.gameLevel == 0)
        {
            if (catchThings.ContainsKey(Wuping.LittleFishMeat))
            {
                catchThings[Wuping.LittleFishMeat] = 2;
            }
            else
            {
                catchThings.Add(Wuping.LittleFishMeat, 2);
            }
            if (catchThings.ContainsKey(Wuping.ShrimpMeat))
            {
                catchThings[Wuping.ShrimpMeat] = 2;
            }
            else
            {
                catchThings.Add(Wuping.ShrimpMeat, 2);
            }
            return;
        }

        // Set before the guards, so a day that any guard below blocks still counts as handled.
        checkPutDay = HealthManager.instance.dayNum;
        int catchTotals = 0;
        foreach (var item in catchThings)
        {
            catchTotals += item.Value;
        }
        if (catchTotals >= catchMax)
        {
            return;
        }
        // A sprung trap catches nothing more until GetCatchThing resets its look.
        if (trapAfter != null && trapAfter.activeSelf)
        {
            return;
        }
        if (trapBroken != null && trapBroken.activeSelf)
        {
            return;
        }
        // Only traps on land are blocked by nearby people. Water traps roll regardless.
        if (!inWater)
        {
            if (CheckIfNearPeople())
            {
                return;
            }
        }
        // No roll runs while the interaction buttons are up, which OnTriggerEnter shows when the
        // player walks in.
        if (buttons.activeSelf)
        {
            return;
        }

        // The number of days an empty trap must wait before it can break. Big animal and big water
        // traps wait 4 days, all others 2.
        int brokenDays = 2;
        if (Wuping.BigAnimalTrap.Equals(trapType) || Wuping.BigWaterTrap.Equals(trapType))
        {
            brokenDays = 4;
        }

        // Breaking needs an empty trap that is past the wait, plus the integer roll from 0 to 99
        // landing on 86 to 99, a 14% chance. For example, a small trap placed on day 3 and checked
        // on day 6 has 6 − 3 = 3 > 2 and qualifies.
        if (catchTotals == 0 && checkPutDay - lastPutDay > brokenDays && UnityEngine.Random.Range(0, 100) > 85)
        {
            BrokenTheTrap();
            return;
        }
        // The small water trap, the XiaTrap and the big water trap catch 1 or 2 units without
        // changing look. The bird, stone, big animal and YeziTrap traps catch one unit and spring.
        if (Wuping.SmallWaterTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.SmallWaterTrap, transform.position))
            {
                return;
            }
            int randomValue = 1;
            // A float above 75 out of 100 gives about a 25% chance of catching 2 instead of 1.
            if (UnityEngine.Random.Range(0.0f, 100.0f) > 75)
            {
                randomValue = 2;
            }
            CommCatchThing(BuildThing.SmallWaterTrap, randomValue);
        }
        else if (Wuping.XiaTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.XiaTrap, transform.position))
            {
                return;
            }
            int randomValue = 1;
            if (UnityEngine.Random.Range(0.0f, 100.0f) > 75)
            {
                randomValue = 2;
            }
            CommCatchThing(BuildThing.XiaTrap, randomValue);
        }
        else if (Wuping.SmallBirdTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.SmallBirdTrap, transform.position))
            {
                return;
            }

            if (CommCatchThing(BuildThing.SmallBirdTrap, 1))
            {
                if (trapAfter != null)
                {
                    trapAfter.SetActive(true);
                }
                if (trapBefore != null)
                {
                    trapBefore.SetActive(false);
                }
            }
            else
            {
                // Even without a catch the trap springs 30% of the time. An empty sprung trap then
                // blocks rolls until the player empties it.
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 70)
                {
                    if (trapAfter != null)
                    {
                        trapAfter.SetActive(true);
                    }
                    if (trapBefore != null)
                    {
                        trapBefore.SetActive(false);
                    }
                }
            }
        }
        else if (Wuping.BigWaterTrap.Equals(trapType))
        {
            bool canCatchTurtle = false;
            // JiayuFresh can be caught only when the CatchTurtle task is at state 1, the integer
            // roll from 0 to 9 lands on 5 to 9 (50%), and the trap is within 10 units of this
            // fixed point.
            if (HideTaskManager.instance.GetTaskEnd(HideTask.CatchTurtle) == 1 && UnityEngine.Random.Range(0, 10) > 4
                && Vector3.Distance(transform.position, new Vector3(-146.2695f, 0, -12.65901f)) < 10)
            {
                canCatchTurtle = true;
            }
            // It is added only when not already held and fewer than two kinds are in the trap.
            // This skips both the zone check and catchMax. Otherwise the normal big water roll
            // below runs.
            if (!catchThings.ContainsKey(Wuping.JiayuFresh) && canCatchTurtle && catchThings.Count < 2)
            {
                catchThings.Add(Wuping.JiayuFresh, 1);
            }
            else
            {
                if (CheckTrapInWrongZone(BuildThing.BigWaterTrap, transform.position))
                {
                    return;
                }
                int randomValue = 1;
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 75)
                {
                    randomValue = 2;
                }
                CommCatchThing(BuildThing.BigWaterTrap, randomValue);
            }
        }
        else if (Wuping.BigBirdTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.BigBirdTrap, transform.position))
            {
                return;
            }
            if (CommCatchThing(BuildThing.BigBirdTrap, 1))
            {
                if (trapAfter != null)
                {
                    trapAfter.SetActive(true);
                }
                if (trapBefore != null)
                {
                    trapBefore.SetActive(false);
                }
            }
            else
            {
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 70 && trapAfter != null)
                {
                    trapAfter.SetActive(true);
                    if (trapBefore != null)
                    {
                        trapBefore.SetActive(false);
                    }
                }
            }
        }
        else if (Wuping.StoneTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.StoneTrap, transform.position))
            {
                return;
            }
            if (CommCatchThing(BuildThing.StoneTrap, 1))
            {
                if (trapAfter != null)
                {
                    trapAfter.SetActive(true);
                }
                if (trapBefore != null)
                {
                    trapBefore.SetActive(false);
                }
            }
            else
            {
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 70 && trapAfter != null)
                {
                    trapAfter.SetActive(true);
                    if (trapBefore != null)
                    {
                        trapBefore.SetActive(false);
                    }
                }
            }
        }
        else if (Wuping.BigAnimalTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.BigAnimalTrap, transform.position))
            {
                return;
            }
            if (CommCatchThing(BuildThing.BigAnimalTrap, 1))
            {
                if (trapAfter != null)
                {
                    trapAfter.SetActive(true);
                }
                if (trapBefore != null)
                {
                    trapBefore.SetActive(false);
                }
            }
            else
            {
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 70 && trapAfter != null)
                {
                    trapAfter.SetActive(true);
                    if (trapBefore != null)
                    {
                        trapBefore.SetActive(false);
                    }
                }
            }
        }
        else if (Wuping.YeziTrap.Equals(trapType))
        {
            if (CheckTrapInWrongZone(BuildThing.YeziTrap, transform.position))
            {
                return;
            }
            if (CommCatchThing(BuildThing.YeziTrap, 1))
            {
                if (trapAfter != null)
                {
                    trapAfter.SetActive(true);
                }
                if (trapBefore != null)
                {
                    trapBefore.SetActive(false);
                }
            }
            else
            {
                if (UnityEngine.Random.Range(0.0f, 100.0f) > 70 && trapAfter != null)
                {
                    trapAfter.SetActive(true);
                    if (trapBefore != null)
                    {
                        trapBefore.SetActive(false);
                    }
                }
            }
        }
        // A trap with no display slots has nothing to draw, and ShowThingsInTrap would index slot
        // 0.
        if (catchInWupings.Length < 1)
        {
            return;
        }
        ShowThingsInTrap();
    }

    /// <summary>
    /// Acts only when a broken look exists. trapBefore is hidden here without a null check, so a
    /// trap with a broken look needs a before look as well.
    /// </summary>
    private void BrokenTheTrap()
    {
        if (trapBroken != null)
        {
            trapBroken.SetActive(true);
            trapBefore.SetActive(false);
            if (trapAfter != null)
            {
                trapAfter.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finishes placement for both SureToPut and a save reload. It undoes ReadyToPut by turning
    /// colliders on and making sprites opaque. Water traps sort on Ground at −4 with the shadow at
    /// −5, so the shadow draws beneath them. putFinish is set last, which lets Update and the
    /// triggers start working.
    /// </summary>
    private void CommInit()
    {
        for (int j = 0; j < colliders.Length; j++)
        {
            colliders[j].enabled = true;
        }
        for (int i = 0; i < allSprites.Length; i++)
        {
            allSprites[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            if (inWater)
            {
                allSprites[i].sortingLayerName = SortingLayers.Ground.ToString();
                allSprites[i].sortingOrder = -4;
            }
        }
        if (inWater)
        {
            shadowSprite.sortingOrder = -5;
            ThrowManager.instance.ShowWaterSplash(transform.position);
        }
        if (boxInput != null)
        {
            boxInput.gameObject.SetActive(false);
        }
        putFinish = true;
    }

    /// <summary>
    /// Fills one slot per caught unit. Kinds found in foodParam are scaled by their first value. It
    /// stops when slots run out: with 3 slots and {A:2, B:2} it shows A, A, B. Slots beyond the
    /// last one filled are left as they were. ClearCatchThing hides them all.
    /// </summary>
    private void ShowThingsInTrap()
    {
        int index = 0;
        foreach (var item in catchThings)
        {
            if (Constants.foodParam.ContainsKey(item.Key))
            {
                for (int i = 0; i < item.Value; i++)
                {
                    catchInWupings[index].sprite = BuildUtil.GetWupingSprite(item.Key);
                    float showScale = Constants.foodParam[item.Key][0];
                    catchInWupings[index].transform.localScale = new Vector3(showScale, showScale, showScale);
                    catchInWupings[index].gameObject.SetActive(true);
                    index++;
                    if (index >= catchInWupings.Length)
                    {
                        return;
                    }
                }
            }
            else
            {
                for (int i = 0; i < item.Value; i++)
                {
                    catchInWupings[index].sprite = BuildUtil.GetWupingSprite(item.Key);
                    catchInWupings[index].gameObject.SetActive(true);
                    index++;
                    if (index >= catchInWupings.Length)
                    {
                        return;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Puts the trap into preview: 75% alpha, colliders off, and boxInput shown and told whether
    /// the trap sits in water so it can judge the spot.
    /// </summary>
    public override void ReadyToPut()
    {
        for (int i = 0; i < allSprites.Length; i++)
        {
            allSprites[i].color = new Color(1.0f, 1.0f, 1.0f, 0.75f);
        }
        for (int j = 0; j < colliders.Length; j++)
        {
            colliders[j].enabled = false;
        }
        gameObject.SetActive(true);
        if (boxInput != null)
        {
            boxInput.gameObject.SetActive(true);
            boxInput.SetIfInWater(inWater);
        }
    }

    /// <summary>
    /// Cancels a preview. It drops this trap from the save list, matching it by hash code, and
    /// destroys it.
    /// </summary>
    public override void NotToPut()
    {
        for (int i = 0; i < PlaceManager.instance.mySaveData.Count; i++)
        {
            if (PlaceManager.instance.mySaveData[i].GetHashCode() == GetHashCode())
            {
                PlaceManager.instance.mySaveData.Remove(this);
            }
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Without a boxInput a trap can never be placed.
    /// </summary>
    public override bool CheckIfCanPut()
    {
        if (boxInput != null)
        {
            return boxInput.CanPut();
        }
        return false;
    }

    /// <summary>
    /// Commits placement. Both day stamps are set to today, so the first roll comes the next day
    /// and the break timer starts now. The map icon is keyed by the transform's hash code, while
    /// trapTotals is keyed by the component's hash code. The later removal paths use the same two
    /// keys.
    /// </summary>
    public override void SureToPut()
    {
        PeoplePlayer.instance.SetPositionFaceRight(transform.position);
        CommInit();
        PeoplePlayer.instance.ToFinishBuild();
        HandWupingManager.instance.PutTrapThing();
        lastPutDay = HealthManager.instance.dayNum;
        checkPutDay = HealthManager.instance.dayNum;
        MapManager.instance.BuildNewItemShowIcon("trap_" + transform.GetHashCode(), transform.position, 1, BuildUtil.GetWupingSprite(trapType));
        if (!PlaceManager.instance.trapTotals.ContainsKey(this.GetHashCode()))
        {
            PlaceManager.instance.trapTotals.Add(this.GetHashCode(), transform.position);
        }

        // A wrong zone takes priority over the campsite warning. A trap type missing from
        // trapBuildMap gets no zone warning. The campsite check covers only land traps and the
        // awayFromTrapVe3 points, not the player.
        if (Constants.trapBuildMap.ContainsKey(trapType) && CheckTrapInWrongZone(Constants.trapBuildMap[trapType], transform.position))
        {
            LookTextManager.instance.ShowLookTextWithTime(LangUtil.GetValue(LangKey.ThisTrapIsNotGoodHere), 5);
        }
        else if (!inWater)
        {
            for (int j = 0; j < PlaceManager.instance.awayFromTrapVe3.Count; j++)
            {
                if (Vector3.Distance(transform.position, PlaceManager.instance.awayFromTrapVe3[j]) < 15f)
                {
                    LookTextManager.instance.ShowLookTextWithTime(LangUtil.GetValue(LangKey.ThisTrapTooCloseYingdi), 5);
                    break;
                }
            }
        }

        if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == (int)TrainTask.BuildTrap)
        {
            TrainManager.instance.FinishTheTask();
        }
    }

    /// <summary>
    /// Emptying on the same day as placement or the last emptying always reports nothing. An empty
    /// trap is reset to its unsprung look. CheckPackIsFull returning true is treated as a full
    /// backpack.
    /// </summary>
    public void GetCatchThing()
    {
        // Compared with lastPutDay, not with checkPutDay.
        if (lastPutDay == HealthManager.instance.dayNum)
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.NothingInTrap));
            return;
        }
        // The count of every unit held, used both for the empty case and for the backpack room
        // check.
        int totalNum = 0;
        foreach (var item in catchThings)
        {
            totalNum += item.Value;
        }
        if (totalNum == 0)
        {
            // An empty but sprung trap is reset here so that rolls can run again.
            if (trapAfter != null)
            {
                trapAfter.SetActive(false);
            }
            if (trapBefore != null)
            {
                trapBefore.SetActive(true);
            }
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.NothingInTrap));
            return;
        }
        // Checked before anything changes, so a full backpack leaves both the catch and the trap's
        // look untouched.
        if (HandWupingManager.instance.CheckPackIsFull(totalNum))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        if (inWater)
        {
            ThrowManager.instance.ShowWaterSplash(transform.position);
        }
        // Emptying restarts the break timer and the same-day rule from today.
        lastPutDay = HealthManager.instance.dayNum;
        // ClearCatchThing hands the items to the player and empties catchThings.
        ClearCatchThing();
        DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.TrapCatchAnimal);
        if (trapAfter != null)
        {
            trapAfter.SetActive(false);
        }
        if (trapBefore != null)
        {
            trapBefore.SetActive(true);
        }
    }

    public void GiveUpTrap()
    {
        // Starts at 1 to keep room for the trap item itself. For example, a catch of {A:2} needs
        // room for 3.
        int totalNum = 1;
        foreach (var item in catchThings)
        {
            totalNum += item.Value;
        }
        if (HandWupingManager.instance.CheckPackIsFull(totalNum))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        // The catch is handed over first, then the trap goes back to the hand as one item of its
        // own type.
        ClearCatchThing();
        LookDetailNewManager.instance.GetOneWuping(trapType, 1);
        HandWupingManager.instance.AddHandThing(trapType, 1);
        if (inWater)
        {
            ThrowManager.instance.ShowWaterSplash(transform.position);
        }
        MapManager.instance.RemoveShowIcon("trap_" + transform.GetHashCode());
        if (PlaceManager.instance.trapTotals.ContainsKey(this.GetHashCode()))
        {
            PlaceManager.instance.trapTotals.Remove(this.GetHashCode());
        }
        // Unity defers Destroy to the end of the frame, so the save-list cleanup below still runs
        // on this instance.
        Destroy(gameObject);
        for (int i = 0; i < PlaceManager.instance.mySaveData.Count; i++)
        {
            if (PlaceManager.instance.mySaveData[i].GetHashCode() == GetHashCode())
            {
                PlaceManager.instance.mySaveData.Remove(this);
            }
        }
    }

    /// <summary>
    /// Salvages a broken trap into materials that depend on trapType. The backpack check uses the
    /// total amount returned, for example 3 + 2 = 5 for the big water trap. An unknown type returns
    /// before anything is removed.
    /// </summary>
    public void HuishouBrokenTrap()
    {
        if (Wuping.SmallWaterTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(1))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.Tengtiao, 1);
            HandWupingManager.instance.AddHandThing(Wuping.Tengtiao, 1);
        }
        else if (Wuping.BigWaterTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(5))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            // Two kinds are shown together in one display call and then added to the hand one kind
            // at a time.
            LookDetailNewManager.instance.GetSomeWuping(new Dictionary<Wuping, int> { { Wuping.Tengtiao, 3 }, { Wuping.ShuLine, 2 } });
            HandWupingManager.instance.AddHandThing(Wuping.Tengtiao, 3);
            HandWupingManager.instance.AddHandThing(Wuping.ShuLine, 2);
        }
        else if (Wuping.XiaTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(3))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetSomeWuping(new Dictionary<Wuping, int> { { Wuping.Tengtiao, 1 }, { Wuping.YunshanLeaf, 2 } });
            HandWupingManager.instance.AddHandThing(Wuping.Tengtiao, 1);
            HandWupingManager.instance.AddHandThing(Wuping.YunshanLeaf, 2);
        }
        else if (Wuping.YeziTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(1))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.Shiban, 1);
            HandWupingManager.instance.AddHandThing(Wuping.Shiban, 1);
        }
        else if (Wuping.SmallBirdTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(1))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.HardLittleWood, 1);
            HandWupingManager.instance.AddHandThing(Wuping.HardLittleWood, 1);
        }
        else if (Wuping.BigBirdTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(2))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.ShuLine, 2);
            HandWupingManager.instance.AddHandThing(Wuping.ShuLine, 2);
        }
        else if (Wuping.StoneTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(1))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.ShuLine, 1);
            HandWupingManager.instance.AddHandThing(Wuping.ShuLine, 1);
        }
        else if (Wuping.BigAnimalTrap.Equals(trapType))
        {
            if (HandWupingManager.instance.CheckPackIsFull(3))
            {
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
                return;
            }
            LookDetailNewManager.instance.GetOneWuping(Wuping.ShuLine, 3);
            HandWupingManager.instance.AddHandThing(Wuping.ShuLine, 3);
        }
        else
        {
            return;
        }

        if (inWater)
        {
            ThrowManager.instance.ShowWaterSplash(transform.position);
        }
        // The removal keys match those set in SureToPut and RebuildSaveData.
        MapManager.instance.RemoveShowIcon("trap_" + transform.GetHashCode());
        if (PlaceManager.instance.trapTotals.ContainsKey(this.GetHashCode()))
        {
            PlaceManager.instance.trapTotals.Remove(this.GetHashCode());
        }
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
        Destroy(gameObject);
        for (int i = 0; i < PlaceManager.instance.mySaveData.Count; i++)
        {
            if (PlaceManager.instance.mySaveData[i].GetHashCode() == GetHashCode())
            {
                PlaceManager.instance.mySaveData.Remove(this);
            }
        }
    }

    /// <summary>
    /// Hands the catch to the player. Each entry is reported to TaskManager. An entry with a
    /// floorAnimal prefab is spawned at the trap as a pickable object, and the loop ends there, so
    /// entries after it are not added to the hand here. Any other entry goes to the hand and
    /// updates the task counters.
    /// </summary>
    private void ClearCatchThing()
    {
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
        bool showAnimal = false;

        foreach (var item in catchThings)
        {
            TaskManager.instance.CheckCatchThingByTrap(item.Key, item.Value);
            if (Constants.floorAnimal.ContainsKey(item.Key))
            {
                // PrefabUtil.ProducePrefab creates the object, and StartPick starts its pickup
                // from the trap's position.
                GameObject addWupingOne = PrefabUtil.ProducePrefab(Constants.floorAnimal[item.Key]);
                addWupingOne.transform.localScale = new Vector3(1f, 1f, 1f);
                addWupingOne.transform.position = transform.position;
                addWupingOne.GetComponent<BaseWupi>().StartPick();
                showAnimal = true;
                break;
            }
            else
            {
                HandWupingManager.instance.AddHandThing(item.Key, item.Value);
                TaskManager.instance.CheckGetSomeThing(item.Key, item.Value);
                if (Wuping.JiayuFresh.Equals(item.Key) && HideTaskManager.instance.GetTaskEnd(HideTask.CatchTurtle) == 1)
                {
                    HideTaskManager.instance.SetTaskToEnd(HideTask.CatchTurtle, 2);
                }

                // In level 4 each caught XiaolongxiaFresh unit raises the Catch100Longxia counter,
                // but only while it is between 1 and 100, and never above 101. For example, 98
                // plus 5 gives 101.
                if (GameData.gameLevel == 4)
                {
                    if (Wuping.XiaolongxiaFresh.Equals(item.Key))
                    {
                        int currVal = HideTaskManager.instance.GetTaskEnd(HideTask.Catch100Longxia);
                        if (currVal > 0 && currVal < 101)
                        {
                            currVal += item.Value;
                            if (currVal > 101)
                            {
                                currVal = 101;
                            }
                            HideTaskManager.instance.SetTaskToEnd(HideTask.Catch100Longxia, currVal);
                        }
                    }
                }

            }
        }
        // When an animal was spawned, the summary of caught items is skipped.
        if (!showAnimal)
        {
            LookDetailNewManager.instance.GetSomeWuping(catchThings);
        }


        for (int i = 0; i < catchInWupings.Length; i++)
        {
            catchInWupings[i].gameObject.SetActive(false);
        }
        if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == (int)TrainTask.GetAnimalToFood)
        {
            TrainManager.instance.FinishTheTask();
        }

        // Emptied last, after every step above has read it.
        catchThings.Clear();
    }

    /// <summary>
    /// Works only once the trap is placed. In level 0 the trap responds only during the
    /// GetAnimalToFood tutorial step, with the give-up button hidden. A broken trap shows only
    /// brokenBtn. Otherwise the player gets the normal buttons.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (!putFinish)
        {
            return;
        }
        if (GameData.gameLevel == 0)
        {
            if (TrainManager.instance.trainStart != (int)TrainTask.GetAnimalToFood)
            {
                return;
            }
            if (giveUpBtn != null)
            {
                giveUpBtn.SetActive(false);
            }
        }
        if (Tags.Player.Equals(collider.tag))
        {
            if (trapBroken != null && trapBroken.activeSelf)
            {
                DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.TrapBroken);
                brokenBtn.SetActive(true);
                return;
            }
            else
            {
                buttons.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Leaving hides both button sets, whatever the trap's state.
    /// </summary>
    void OnTriggerExit(Collider collider)
    {
        if (!putFinish)
        {
            return;
        }
        if (Tags.Player.Equals(collider.tag))
        {
            buttons.SetActive(false);
            brokenBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Saves the catch as "Key:Value" pairs joined by commas. For example, {LittleFishMeat:2,
    /// ShrimpMeat:1} gives "LittleFishMeat:2,ShrimpMeat:1". If more than one look is active, isEnd
    /// prefers broken (2), then sprung (1), then unsprung (0).
    /// </summary>
    public override PlaceSave GetPlaceSave()
    {
        PlaceSave placeData = new PlaceSave();
        placeData.wpName = trapType.ToString();
        placeData.x = transform.position.x;
        placeData.y = transform.position.y;
        placeData.z = transform.position.z;
        string saveString = string.Empty;
        int saveNum = 0;
        foreach (var item in catchThings)
        {
            saveNum++;
            saveString = saveString + item.Key.ToString() + ":" + item.Value;
            if (saveNum < catchThings.Count)
            {
                saveString += ",";
            }
        }
        placeData.saveData = saveString;
        placeData.lastPutDay = lastPutDay;
        placeData.checkPutDay = checkPutDay;
        if (trapBroken != null && trapBroken.activeSelf)
        {
            placeData.isEnd = 2;
        }
        else if (trapAfter != null && trapAfter.activeSelf)
        {
            placeData.isEnd = 1;
        }
        else
        {
            placeData.isEnd = 0;
        }
        return placeData;
    }

    /// <summary>
    /// Restores a saved trap. It sets the position, registers it in awayFromHereVe3 and trapTotals,
    /// shows the look for isEnd, restores the day stamps, runs CommInit, rebuilds catchThings and
    /// re-adds the map icon.
    /// </summary>
    public override void RebuildSaveData(PlaceSave data)
    {
        Vector3 rebuildPos = new Vector3(data.x, data.y, data.z);
        transform.position = rebuildPos;
        PlaceManager.instance.awayFromHereVe3.Add(rebuildPos);
        if (!PlaceManager.instance.trapTotals.ContainsKey(this.GetHashCode()))
        {
            PlaceManager.instance.trapTotals.Add(this.GetHashCode(), transform.position);
        }
        if (data.isEnd == 2)
        {
            if (trapBroken != null)
            {
                trapBroken.SetActive(true);
            }
            if (trapAfter != null)
            {
                trapAfter.SetActive(false);
            }
            if (trapBefore != null)
            {
                trapBefore.SetActive(false);
            }
        }
        else if (data.isEnd == 1)
        {
            if (trapBroken != null)
            {
                trapBroken.SetActive(false);
            }
            if (trapAfter != null)
            {
                trapAfter.SetActive(true);
            }
            if (trapBefore != null)
            {
                trapBefore.SetActive(false);
            }
        }
        else
        {
            if (trapBroken != null)
            {
                trapBroken.SetActive(false);
            }
            if (trapAfter != null)
            {
                trapAfter.SetActive(false);
            }
            if (trapBefore != null)
            {
                trapBefore.SetActive(true);
            }
        }

        // Restored before CommInit sets putFinish, so the next Update rolls for any days since
        // checkPutDay, up to three.
        lastPutDay = data.lastPutDay;
        checkPutDay = data.checkPutDay;
        CommInit();
        if (data.saveData != null && !string.Empty.Equals(data.saveData))
        {
            string[] contentInsides = data.saveData.Split(',');
            if (contentInsides.Length > 0)
            {
                for (int i = 0; i < contentInsides.Length; i++)
                {
                    if (contentInsides[i] != null && !string.Empty.Equals(contentInsides[i]))
                    {
                        string[] singleParam = contentInsides[i].Split(':');
                        // Pieces without a colon are skipped. Enum.IsDefined checks the exact
                        // name, so unknown names are dropped. A count that is not a number makes
                        // Convert.ToInt32 throw, and a repeated name makes Dictionary.Add throw.
                        if (singleParam.Length > 1)
                        {
                            if (Enum.IsDefined(typeof(Wuping), singleParam[0]))
                            {
                                Wuping thatThing = (Wuping)Enum.Parse(typeof(Wuping), singleParam[0]);
                                catchThings.Add(thatThing, Convert.ToInt32(singleParam[1]));
                            }
                        }
                    }
                }
            }
            // As on the daily path: a trap without display slots has nothing to draw.
            if (catchInWupings.Length > 0)
            {
                ShowThingsInTrap();
            }
        }
        // Uses the same "trap_" key as SureToPut, so the removal paths can find the icon again.
        MapManager.instance.BuildNewItemShowIcon("trap_" + transform.GetHashCode(), transform.position, 1, BuildUtil.GetWupingSprite(trapType));
    }
}
