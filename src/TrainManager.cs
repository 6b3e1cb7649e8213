/*
 * Drives a scripted tutorial as a numbered sequence of steps held in trainStart. Each step first
 * plays its dialogue lines one by one from a timer in FixedUpdate. ShowTheTask then sets up that
 * step's world markers, UI pointer tips, weather or time-of-day changes and its title. Particle
 * markers from a fixed pool are placed on the target transforms, and an arrow anchored on the
 * player turns toward their combined position and pulses. Steps advance only through
 * FinishTheTask, which clears the markers and the title and enters the next number; it is public
 * and is also called from delayed tip actions and from step 22.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainManager : MonoBehaviour
{
    /// <summary>
    /// Assigned only by the first TrainManager whose Awake runs; any later instance keeps its own
    /// fields but is not reachable through this.
    /// </summary>
    public static TrainManager instance;

    //定位引导
    public RectTransform moveBtn;
    /// <summary>
    /// UI targets that ShowTheTask and StartTipThings hand to PointTipNewManager.GiveThePointTip to
    /// point the player at a control.
    /// </summary>
    public RectTransform buildToolBtn;
    public RectTransform buildFireBtn;
    public RectTransform buildTrapBtn;
    public RectTransform buildClickHouseBtn;
    public RectTransform buildClickFireBtn;
    public RectTransform buildClickTrapBtn;
    public RectTransform throwStoneBtn;
    public RectTransform packageBtn;
    public RectTransform smallMapBtn;
    public RectTransform bigMapBtn;
    public RectTransform peopleStatusBtn;

    public FrogAI frogAI;

    public Transform river;

    public Transform floorTreePoint;
    /// <summary>
    /// Target groups for the marker steps; SetTrainPoints gives each element its own marker while
    /// the trainPointOuts pool lasts.
    /// </summary>
    public Transform[] bigLeafs;
    public Transform[] tengtiaos;
    public Transform floorTree;
    public Transform[] stones;
    public Transform frogPoint;
    public Transform birdPoint;

    public Transform littleHardWood;
    public Transform[] gancaos;
    public Transform shuzhi;
    public Transform[] fireWoods;

    /// <summary>
    /// Fixed pool of particle markers; its length caps how many targets of one step can be marked
    /// at once.
    /// </summary>
    public GameObject[] trainPointOuts;
    public Transform arrowPoint;
    public SpriteRenderer arrowSprite;
    /// <summary>
    /// World position the arrow aims at, computed by CountManyTargetVe3 from the current step's
    /// targets.
    /// </summary>
    public Vector3 targetVe3;
    /// <summary>
    /// True while the current step has targets; it gates the arrow update in FixedUpdate.
    /// </summary>
    private bool showPoint = false;

    /// <summary>
    /// Maps a target's GetHashCode to the marker placed on it, so RemoveTrainPoint can retire one
    /// marker on its own.
    /// </summary>
    private Dictionary<int, GameObject> hashTransMap = new Dictionary<int, GameObject>();

    /// <summary>
    /// Current step number; ShowTheTask, the dialogue lookup and the title lookup all key on it.
    /// </summary>
    public int trainStart = 0;
    /// <summary>
    /// Index of the next dialogue line; it runs one past the last line before the task is shown.
    /// </summary>
    private int trainStartOrder = 0;
    private bool trainTalk = false;
    /// <summary>
    /// Seconds left before the next dialogue line, counted down in FixedUpdate.
    /// </summary>
    private float trainTimeBet = 0f;
    private string[] currentTalks;

    /// <summary>
    /// Direction of the arrow's pulse: true while alpha falls toward 0.1, false while it rises
    /// toward 0.5.
    /// </summary>
    private bool arrowColorDown = true;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        // The floor tree starts frozen; step 3 points at it, step 4 points at floorTreePoint, and
        // CheckTheFloorTreeIsRightPos measures how close the two are.
        floorTree.GetComponent<BaseFloorWupi>().isFrozen = true;
    }

    // Use this for initialization
    void Start ()
    {
        PrefabUtil.DestroyHomeMusic();
        // Registers the river on the map with the water sprite before the first step begins.
        MapManager.instance.BuildNewItemShowIcon("trainRiver", river.position, 1, BuildUtil.GetMapSprite(MapThing.Water));

        // The recount is delayed by 0.5 seconds, while step 1 starts in this same frame.
        StartCoroutine(ReCountMap());
        CountNextTask(1);
    }

    IEnumerator ReCountMap()
    {
        yield return new WaitForSeconds(0.5f);
        MapManager.instance.ReCountMapThingPos();
    }
	
	void FixedUpdate ()
    {
        #region 剧情菜单延时方法调用
        if (trainTalk)
        {
            if (trainTimeBet > 0f)
            {
                // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed time step, so the
                // countdown still runs in seconds.
                trainTimeBet -= Time.deltaTime;
                if(trainTimeBet <= 0f)
                {
                    float autoTime = TrainUtil.GetTrainTimeBet(trainStart, trainStartOrder);
                    if (trainStartOrder < currentTalks.Length)
                    {
                        GMManager.instance.ShowText(currentTalks[trainStartOrder], autoTime-0.3f);
                    }
                    trainStartOrder++;
                    trainTimeBet = autoTime;
                    if (trainStartOrder > currentTalks.Length)
                    {
                        ShowTheTask();
                    }
                }
            }
        }
        #endregion
        #region 空指示UI图片
        if (showPoint)
        {
            // The arrow follows the player every physics step and points in the XZ plane toward
            // the target set by SetTrainPoints.
            arrowPoint.position = PeoplePlayer.instance.transform.position;
            float angle = Angle360(targetVe3 - arrowPoint.position);
            arrowPoint.rotation = Quaternion.Euler(new Vector3(0f, angle, 0f));

            //箭头渐变问题
            float dis = Vector3.Distance(arrowPoint.position, targetVe3);
            // Within 6 units the arrow fades out at one alpha unit per second and stays hidden.
            // Farther away it pulses between about 0.1 and 0.5 alpha, roughly 0.4 seconds per
            // half-cycle.
            if (dis < 6f)
            {
                if(arrowSprite.color.a > 0f)
                    arrowSprite.color = new Color(arrowSprite.color.r, arrowSprite.color.g, arrowSprite.color.b, arrowSprite.color.a - Time.deltaTime);
            }
            else
            {
                if (arrowColorDown)
                {
                    arrowSprite.color = new Color(arrowSprite.color.r, arrowSprite.color.g, arrowSprite.color.b, arrowSprite.color.a - Time.deltaTime);
                    if(arrowSprite.color.a <= 0.1f)
                    {
                        arrowColorDown = false;
                    }
                }
                else
                {
                    arrowSprite.color = new Color(arrowSprite.color.r, arrowSprite.color.g, arrowSprite.color.b, arrowSprite.color.a + Time.deltaTime);
                    if (arrowSprite.color.a >= 0.5f)
                    {
                        arrowColorDown = true;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 计算下面剧情任务
    /// </summary>
    private void CountNextTask(int id)
    {
        // Start passes 1; FinishTheTask passes the next number after trainStart.
        trainStart = id;

        if (trainStart == 10)
        {
            // Entering step 10 starts the fade-out of the tip image shown at step 8 or 9.
            TrainTaskManager.instance.HideTipImage();
        }

        // The three branches differ only in the dialogue table: Chinese, ChineseFt, or the English
        // table for every other language. A step with no entry skips straight to its task.
        if (GameData.lang.Equals(Language.Chinese))
        {
            if (TrainConstants.taskCnIntroduces.ContainsKey(trainStart))
            {
                trainTalk = true;
                currentTalks = TrainConstants.taskCnIntroduces[trainStart];
                trainStartOrder = 0;
                // The first line waits the interval TrainUtil gives for order 0, and FixedUpdate
                // then shows it.
                trainTimeBet = TrainUtil.GetTrainTimeBet(trainStart, trainStartOrder);

            }
            else
            {
                ShowTheTask();
            }
        }
        else if (GameData.lang.Equals(Language.ChineseFt))
        {
            if (TrainConstants.taskCnFtIntroduces.ContainsKey(trainStart))
            {
                trainTalk = true;
                currentTalks = TrainConstants.taskCnFtIntroduces[trainStart];
                trainStartOrder = 0;
                trainTimeBet = TrainUtil.GetTrainTimeBet(trainStart, trainStartOrder);

            }
            else
            {
                ShowTheTask();
            }
        }
        else
        {
            if (TrainConstants.taskEnIntroduces.ContainsKey(trainStart))
            {
                trainTalk = true;
                currentTalks = TrainConstants.taskEnIntroduces[trainStart];
                trainStartOrder = 0;
                trainTimeBet = TrainUtil.GetTrainTimeBet(trainStart, trainStartOrder);
            }
            else
            {
                ShowTheTask();
            }
        }
    }

    private void ShowTheTask()
    {
        // Stops the dialogue timer; if no dialogue ran, it simply stays off.
        trainTalk = false;

        // Steps not matched below, such as 6, 16, 18, 20 and 21, get only their title if
        // taskTitles has one, and move on only when FinishTheTask is called.
        if (trainStart == 1)
        {
            SetTrainPoints(bigLeafs);
            PointTipNewManager.instance.GiveThePointTip(moveBtn, PointTipTime.AlwaysTime);
        }
        else if (trainStart == 2)
        {
            SetTrainPoints(tengtiaos);
        }
        else if (trainStart == 3)
        {
            SetTrainPoints(new Transform[] { floorTree });
        }
        else if (trainStart == 4)
        {
            SetTrainPoints(new Transform[] { floorTreePoint });
        }
        else if (trainStart == 5)
        {
            // Staggered tips, timed from this call: the tool button at 2 s, the build menu box at
            // 4 s, the fire button at 4.5 s, the first box list at 6.5 s and the house-click
            // pointer at 7 s.
            StartCoroutine(StartTipThings(1, 2f));//工具
            StartCoroutine(StartTipThings(2, 4f));//造房
            StartCoroutine(StartTipThings(3, 4.5f));//生火
            StartCoroutine(StartTipThings(4, 6.5f));
            StartCoroutine(StartTipThings(5, 7f));
        }
        else if (trainStart == 7)
        {
            WeatherManager.instance.TrainStartRain();
            SetTrainPoints(stones);
        }
        else if (trainStart == 8)
        {
            SetTrainPoints(new Transform[] { frogPoint });
            // The frog is moved to the point the marker shows, and the throw-stone tip follows
            // after 1 second.
            frogAI.SetTrainFrogPosition(frogPoint.position);
            StartCoroutine(StartTipThings(6, 1f));//投掷
            TrainTaskManager.instance.ShowTipImage1();
        }
        else if (trainStart == 9)
        {
            SetTrainPoints(new Transform[] { birdPoint });
            WeatherManager.instance.TrainStopRain();
            DayManager.instance.TrainSetBangwan();
            TrainTaskManager.instance.ShowTipImage2();
        }
        else if (trainStart == 10)
        {
            SetTrainPoints(new Transform[] { littleHardWood });
        }
        else if (trainStart == 11)
        {
            SetTrainPoints(gancaos);
        }
        else if (trainStart == 12)
        {
            SetTrainPoints(new Transform[] { shuzhi });
        }
        else if (trainStart == 13)
        {
            SetTrainPoints(fireWoods);
        }
        else if (trainStart == 14)
        {
            PointTipNewManager.instance.GiveThePointTip(buildClickFireBtn, PointTipTime.AlwaysTime);
        }
        else if (trainStart == 15)
        {
            // The package pointer is given only while PeoplePlayer.isLookWuping is false.
            if (!PeoplePlayer.instance.isLookWuping)
            {
                PointTipNewManager.instance.GiveThePointTip(packageBtn, PointTipTime.AlwaysTime);
            }
        }
        else if (trainStart == 17)
        {
            // Same pattern as step 5, but with the trap button, the box 3 list and the trap-click
            // pointer in place of fire and house.
            StartCoroutine(StartTipThings(1, 3f));//工具
            StartCoroutine(StartTipThings(2, 6f));//造房
            StartCoroutine(StartTipThings(7, 6.5f));
            StartCoroutine(StartTipThings(8, 8.5f));//陷阱
            StartCoroutine(StartTipThings(9, 9f));
        }
        else if (trainStart == 19)
        {
            DayManager.instance.TrainSetNight();
            if (!PeoplePlayer.instance.isLookWuping)
            {
                PointTipNewManager.instance.GiveThePointTip(packageBtn, PointTipTime.AlwaysTime);
            }
        }
        else if (trainStart == 22)
        {
            // FinishTheTask runs before the save. Step 23 is therefore entered, and may already
            // have started its tips, before SaveTrainPlayOK and CloseDb run.
            FinishTheTask();

            SqliteUtil.SaveTrainPlayOK();
            SqliteUtil.CloseDb();
        }
        else if (trainStart == 23)
        {
            // These walk through the small map and then the big map; type 15 finishes the step 6
            // seconds after this call.
            StartCoroutine(StartTipThings(13, 0.5f));//地图移动
            StartCoroutine(StartTipThings(14, 3f));//放大地图
            StartCoroutine(StartTipThings(15, 6f));
        }
        else if (trainStart == 24)
        {
            PointTipNewManager.instance.GiveThePointTip(peopleStatusBtn, PointTipTime.AlwaysTime);
        }
        // Each taskTitles entry holds three strings: index 0 for Chinese, 1 for ChineseFt and 2
        // for all other languages.
        if (TrainConstants.taskTitles.ContainsKey(trainStart))
        {
            if (GameData.lang.Equals(Language.Chinese))
            {
                TrainTaskManager.instance.ShowText(TrainConstants.taskTitles[trainStart][0]);
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                TrainTaskManager.instance.ShowText(TrainConstants.taskTitles[trainStart][1]);
            }
            else
            {
                TrainTaskManager.instance.ShowText(TrainConstants.taskTitles[trainStart][2]);
            }
        }
        
    }

    /// <summary>
    /// Waits the given seconds, then performs one tutorial action chosen by type. Several are
    /// started together with different delays to stage a sequence. Types 12 and 15 end the current
    /// step.
    /// </summary>
    IEnumerator StartTipThings(int type, float time)
    {
        yield return new WaitForSeconds(time);
        if (type == 1)
        {
            PointTipNewManager.instance.GiveThePointTip(buildToolBtn, PointTipTime.LittleTime);
        }
        else if (type == 2)
        {
            BuildManager.instance.TrainMenuBoxCom();
        }
        else if (type == 3)
        {
            PointTipNewManager.instance.GiveThePointTip(buildFireBtn, PointTipTime.LittleTime);
        }
        else if (type == 4)
        {
            BuildManager.instance.TrainShowBox1List();
        }
        else if (type == 5)
        {
            PointTipNewManager.instance.GiveThePointTip(buildClickHouseBtn, PointTipTime.AlwaysTime);
        }
        else if (type == 6)
        {
            PointTipNewManager.instance.GiveThePointTip(throwStoneBtn, PointTipTime.AlwaysTime);
        }
        else if (type == 7)
        {
            PointTipNewManager.instance.GiveThePointTip(buildTrapBtn, PointTipTime.LittleTime);
        }
        else if (type == 8)
        {
            BuildManager.instance.TrainShowBox3List();
        }
        else if (type == 9)
        {
            PointTipNewManager.instance.GiveThePointTip(buildClickTrapBtn, PointTipTime.AlwaysTime);
        }
        else if (type == 10)
        {
            FireManager.instance.TrainToMiddleFire();
        }
        else if (type == 11)
        {
            FireManager.instance.TrainToLittleFire();
            DayManager.instance.TrainSetDay();
        }
        else if(type == 12)
        {
            // The wake-up sequence ends with the player sitting and the step finishing.
            PeoplePlayer.instance.ToSit();
            FinishTheTask();
        }
        else if (type == 13)
        {
            if (PeoplePlayer.instance.isLookWuping)
            {
                HandWupingManager.instance.HideHandThingList();
            }
            PointTipNewManager.instance.GiveThePointTip(smallMapBtn, PointTipTime.LittleTime);
        }
        else if (type == 14)
        {
            LookWhereManager.instance.OpenTip();
            PointTipNewManager.instance.GiveThePointTip(bigMapBtn, PointTipTime.LittleTime);
        }
        else if (type == 15)
        {
            LookWhereManager.instance.CloseTip();
            FinishTheTask();
        }
    }

    /// <summary>
    /// Fades out every marker, hides the arrow and the title, then enters the next step. That
    /// step's dialogue timer, or its task when it has no dialogue, is set up within this call.
    /// </summary>
    public void FinishTheTask()
    {
        SetTrainPoints(null);
        TrainTaskManager.instance.HideText();
        CountNextTask(++trainStart);
    }

    /// <summary>
    /// The key is the hash code of the target Transform, so callers must pass the same object's
    /// GetHashCode that SetTrainPoints used.
    /// </summary>
    public void RemoveTrainPoint(int hashCode)
    {
        if (hashTransMap.ContainsKey(hashCode))
        {
            // Emission stops now, and the marker is deactivated 2 seconds later, the same way
            // SetTrainPoints retires unused markers.
            hashTransMap[hashCode].GetComponent<EllipsoidParticleEmitter>().emit = false;
            StartCoroutine(WaitShowTheParticle(hashTransMap[hashCode], false));
            hashTransMap.Remove(hashCode);
        }
    }

    /// <summary>
    /// Places one pool marker on each target, aims the arrow at their combined position, and fades
    /// out every marker past the last one used. Null or empty input hides the arrow and fades out
    /// the whole pool.
    /// </summary>
    private void SetTrainPoints(Transform[] trans)
    {
        int maxLength = trainPointOuts.Length;
        int count = 0;

        // The old map is discarded, so RemoveTrainPoint only works for targets of the current step.
        hashTransMap.Clear();

        if (trans != null && trans.Length > 0)
        {
            int i;
            for (i = 0; i < trans.Length; i++)
            {
                // Targets beyond the pool size get no marker but still count toward the arrow's
                // target position.
                if (i < maxLength)
                {
                    int hashCode = trans[i].GetHashCode();
                    // A transform listed twice is mapped to its first marker only, though each
                    // listing still gets its own marker.
                    if (!hashTransMap.ContainsKey(hashCode))
                    {
                        hashTransMap.Add(hashCode, trainPointOuts[i]);
                    }
                    trainPointOuts[i].transform.position = trans[i].position;
                    trainPointOuts[i].GetComponent<EllipsoidParticleEmitter>().emit = true;
                    // Emission starts now, but the marker object is activated only 2 seconds
                    // later.
                    StartCoroutine(WaitShowTheParticle(trainPointOuts[i], true));
                    count++;
                }
            }

            targetVe3 = CountManyTargetVe3(trans);
            arrowPoint.position = PeoplePlayer.instance.transform.position;
            float angle = Angle360(targetVe3 - arrowPoint.position);
            arrowPoint.rotation = Quaternion.Euler(new Vector3(0f, angle, 0f));
            // Each new set of targets resets the pulse to alpha 0.5, heading down.
            arrowSprite.color = new Color(arrowSprite.color.r, arrowSprite.color.g, arrowSprite.color.b, 0.5f);
            arrowColorDown = true;
            showPoint = true;
            arrowPoint.gameObject.SetActive(true);
        }
        else
        {
            showPoint = false;
            arrowPoint.gameObject.SetActive(false);
        }

        //是否隐藏
        for (int j = count; j < maxLength; j++)
        {
            // A marker still waiting to be shown (emitting) is hidden too.
            if (trainPointOuts[j].activeSelf || trainPointOuts[j].GetComponent<EllipsoidParticleEmitter>().emit)
            {
                trainPointOuts[j].GetComponent<EllipsoidParticleEmitter>().emit = false;
                StartCoroutine(WaitShowTheParticle(trainPointOuts[j], false));
            }
        }
    }

    /// <summary>
    /// Sets the marker's active state after a fixed 2 seconds. Pending calls are not cancelled, so
    /// when a show and a hide are queued for one marker, the one started last takes effect last.
    /// </summary>
    IEnumerator WaitShowTheParticle(GameObject marker, bool show)
    {
        yield return new WaitForSeconds(2f);
        marker.SetActive(show);
    }

    //角度
    private float Angle360(Vector3 to)
    {
        // Vector3.Angle gives an unsigned angle of 0 to 180 degrees from +X. Splitting on z turns
        // it into a Y rotation that aims the arrow's local +X at the target, because Unity's
        // positive Y rotation turns +X toward -Z. Example: to = (0,0,1) gives 90 and returns 270;
        // to = (0,0,-1) returns 90. A height difference in to also changes the result.
        if (to.z < 0)
        {
            return Vector3.Angle(new Vector3(1, 0, 0), to);
        }
        return 360 - Vector3.Angle(new Vector3(1, 0, 0), to);
    }

    /// <summary>
    /// Folds the positions by repeated midpoints rather than a true mean, so later targets weigh
    /// more: x values 0, 4, 8 give 2, then 5, against a mean of 4. With several targets y becomes
    /// 0, a single target keeps its own height, and null or empty input returns the origin.
    /// </summary>
    private Vector3 CountManyTargetVe3(Transform[] trans)
    {
        if(trans != null && trans.Length > 0)
        {
            Vector3 position = trans[0].position;
            for(int i=1; i<trans.Length; i++)
            {
                position = new Vector3((position.x + trans[i].position.x) / 2f, 0f, (position.z + trans[i].position.z) / 2f);
            }
            return position;
        }

        return new Vector3(0f, 0f, 0f);
    }

    public bool CheckTheFloorTreeIsRightPos()
    {
        // True when the floor tree lies within 2 units of floorTreePoint; any height difference
        // counts toward that distance.
        if (Vector3.Distance(floorTreePoint.position, floorTree.position) < 2f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Staggers the wake-up: the fire drops to middle at 5 s, to little with daytime set at 10 s,
    /// and the player sits and the step finishes at 14 s.
    /// </summary>
    public void SleepToWakeUp()
    {
        StartCoroutine(StartTipThings(10, 5f));
        StartCoroutine(StartTipThings(11, 10f));
        StartCoroutine(StartTipThings(12, 14f));
    }
}
