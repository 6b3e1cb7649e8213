/*
 * Streams a level's placed world objects in and out around the player, and saves and restores the
 * player's progress for that level. Placement records live in a grid keyed by truncated x and z.
 * Every 1.2 seconds Update calls LoadGameScene; once the player has moved more than 5 cells on
 * either axis, it hides objects in cells leaving a 37 by 37 cell window and shows those entering
 * it, reusing hidden instances of the same prefab. Per-object changes (a status with a day it may
 * come back, or a new position) are kept by tag in changeObjs and decide how an object is shown.
 * Start restores prefs and saved objects before the first streaming pass. SaveChangeDataObj writes
 * prefs on the main thread, then a background thread writes the database and rebuilds the grid
 * under saveLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Most public entry points return at once when GameData.gameLevel is 0, so the component stays
/// idle in that level; IfAwayFromVe3 instead answers true there.
/// </summary>
public class PlaceManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; a later PlaceManager does not replace it.
    /// </summary>
    public static PlaceManager instance;
    /// <summary>
    /// Level layout loaded in Awake. It feeds PlaceUtil.BuildAllThings and supplies the start
    /// position, camera colour, sound and other scene settings applied at the end of
    /// LoadMyPlaceData.
    /// </summary>
    public BasePlace placeData;
    /// <summary>
    /// Placement records indexed datas[x][z] by position cast to int, which truncates toward zero,
    /// so x of -0.5 and 0.5 share cell 0. Filled by BuildAllThings and AddMoveData, and changed
    /// under saveLock.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<PlaceParam>>> datas;
    /// <summary>
    /// Cell of the player at the latest LoadGameScene call; ShowObjs fills the window centred on
    /// it.
    /// </summary>
    private int x;
    private int z;
    /// <summary>
    /// Centre of the last pass that did work. CleanObjs hides around it, and it only moves when the
    /// player strays more than 5 cells from it.
    /// </summary>
    private int lastX;
    private int lastZ;
    /// <summary>
    /// Half-width of the streamed window in cells: with 18, a pass covers x-18 to x+18, which is 37
    /// cells per axis.
    /// </summary>
    private int limitXLong;
    private int limitZLong;
    /// <summary>
    /// False until the first LoadGameScene pass has built datas and shown the whole window.
    /// </summary>
    private bool init;
    /// <summary>
    /// Seconds left until Update asks for the next streaming check; reset to clearTimeBetween each
    /// time it reaches zero.
    /// </summary>
    private float clearTime;
    private float clearTimeBetween;
    public SqliteUtil sqlUtil;
    /// <summary>
    /// Filled only by the first BuildAllThings call in LoadGameScene; the rebuild after a save
    /// passes null for it.
    /// </summary>
    public Dictionary<float, Vector3[]> birdPoints;
    /// <summary>
    /// Pool of every instance AddData has created, keyed by prefab name. Hidden, unfrozen members
    /// are reused before a new prefab is made.
    /// </summary>
    private Dictionary<string, List<BaseWupi>> gameObjs;
    /// <summary>
    /// Instances counted as shown, in the same cells as datas; CleanObjs empties cells that leave
    /// the window.
    /// </summary>
    public Dictionary<int, Dictionary<int, List<BaseWupi>>> showObjs;
    /// <summary>
    /// True from the start of a streaming pass in LoadGameScene until ShowObjs ends. Update waits
    /// on it, and AfterSaveReBuildData skips its rebuild while it is set.
    /// </summary>
    private bool cleaning;
    /// <summary>
    /// True while the save thread rebuilds datas, so Update starts no pass over a half-filled grid.
    /// </summary>
    private bool inSaveCleaning;
    public object saveLock;
    /// <summary>
    /// Per-tag change records. AddData reads their status and regrow day when showing an object;
    /// the save thread writes them to the database and then clears them.
    /// </summary>
    public Dictionary<string, PlaceChange> changeObjs;
    public Dictionary<int, Vector3> trapTotals;
    /// <summary>
    /// Food totals per day number, summed by AddFoodHistory and cleared after each save writes
    /// them.
    /// </summary>
    public Dictionary<int, PlaceFood> foodHistory;
    /// <summary>
    /// Tags AddData never shows from the grid.
    /// </summary>
    public List<string> followObjs;
    /// <summary>
    /// Objects whose GetPlaceSave records are written on save; LoadMyPlaceData recreates objects
    /// from the records it reads back.
    /// </summary>
    public List<BaseWupi> mySaveData;
    /// <summary>
    /// Points an object must be at least 8 units from before AddData lets it come back; see
    /// IfAwayFromVe3.
    /// </summary>
    public List<Vector3> awayFromHereVe3;
    public List<Vector3> awayFromTrapVe3;
    /// <summary>
    /// Snapshot of mySaveData's records, taken on the main thread for the save thread.
    /// </summary>
    private List<PlaceSave> myPlaceDatas;
    /// <summary>
    /// Task list returned by TaskManager on the main thread and handed to the save thread.
    /// </summary>
    private List<TaskParam> needSavetasks;

    public PlaceManager()
    {
        this.datas = new Dictionary<int, Dictionary<int, List<PlaceParam>>>();
        this.x = 0;
        this.z = 0;
        this.lastX = 0;
        this.lastZ = 0;
        this.limitXLong = 18;
        this.limitZLong = 18;
        this.birdPoints = new Dictionary<float, Vector3[]>();
        this.gameObjs = new Dictionary<string, List<BaseWupi>>();
        this.showObjs = new Dictionary<int, Dictionary<int, List<BaseWupi>>>();
        this.clearTimeBetween = 1.2f;
        // Starts true, so Update stays idle until the first ShowObjs pass launched from Start has
        // finished.
        this.cleaning = true;
        this.saveLock = new object();
        this.changeObjs = new Dictionary<string, PlaceChange>();

        this.trapTotals = new Dictionary<int, Vector3>();

        this.foodHistory = new Dictionary<int, PlaceFood>();

        this.followObjs = new List<string>();
        this.mySaveData = new List<BaseWupi>();
        this.awayFromHereVe3 = new List<Vector3>();
        this.awayFromTrapVe3 = new List<Vector3>();
        this.myPlaceDatas = new List<PlaceSave>();
        this.needSavetasks = new List<TaskParam>();
    }

    private void Awake()
    {
        if (PlaceManager.instance == null)
        {
            PlaceManager.instance = this;
        }
        // Level 0 has no place data, so nothing is loaded.
        if (GameData.gameLevel == 0)
        {
            return;
        }
        else if (!Constants.sceneInfoMap.ContainsKey(GameData.gameLevel))
        {
            // A level with no scene entry sends the player back to level selection; Start applies
            // the same test and stops.
            SceneManager.LoadScene("ChoseLevel");
            return;
        }
        // Delays Update's first check by a full interval, because Start makes the first pass
        // itself.
        this.clearTime = this.clearTimeBetween;
        this.placeData = PlaceUtil.LoadPlaceData(GameData.gameLevel);
    }

    private void Start()
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        else if (!Constants.sceneInfoMap.ContainsKey(GameData.gameLevel))
        {
            return;
        }
        // Runs before the first pass, so the restored player position is the centre the first
        // window is built around.
        this.LoadMyPlaceData();
        StartCoroutine(this.LoadGameScene(PeoplePlayer.instance.transform.position));
        PrefabUtil.DestroyHomeMusic();
    }

    /// <summary>
    /// Records that the object tagged nameTag changed to status, and from which day it may come
    /// back. Without a flushMap entry for type, that is the next day. An existing entry keeps its
    /// wpType and newPos; only its days and status change.
    /// </summary>
    public void AddChangeObj(string nameTag, int status, float type)
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        lock (this.saveLock)
        {
            if (this.changeObjs.ContainsKey(nameTag))
            {
                this.changeObjs[nameTag].beChangeDay = HealthManager.instance.dayNum;
                if (PlaceConstants.flushMap.ContainsKey(type))
                {
                    int minDays = PlaceConstants.flushMap[type][0];
                    // Integer Random.Range excludes its upper bound, and the span grows by one day
                    // for every ten days played. Example: entry (3, 6) on day 25 draws from
                    // Range(3, 9), so 3 to 8, then caps at 6.
                    int regrowDays = UnityEngine.Random.Range(minDays, minDays + 4 + HealthManager.instance.dayNum / 10);
                    if (regrowDays > PlaceConstants.flushMap[type][1])
                    {
                        regrowDays = PlaceConstants.flushMap[type][1];
                    }
                    this.changeObjs[nameTag].beRelifeNextDay = HealthManager.instance.dayNum + regrowDays;
                }
                else
                {
                    this.changeObjs[nameTag].beRelifeNextDay = HealthManager.instance.dayNum + 1;
                }
                this.changeObjs[nameTag].status = status;
            }
            else
            {
                PlaceChange placeChange = new PlaceChange();
                placeChange.wpType = type;
                placeChange.beChangeDay = HealthManager.instance.dayNum;
                if (PlaceConstants.flushMap.ContainsKey(type))
                {
                    int minDays = PlaceConstants.flushMap[type][0];
                    int regrowDays = UnityEngine.Random.Range(minDays, minDays + 4 + HealthManager.instance.dayNum / 10);
                    if (regrowDays > PlaceConstants.flushMap[type][1])
                    {
                        regrowDays = PlaceConstants.flushMap[type][1];
                    }
                    placeChange.beRelifeNextDay = HealthManager.instance.dayNum + regrowDays;
                }
                else
                {
                    placeChange.beRelifeNextDay = HealthManager.instance.dayNum + 1;
                }
                placeChange.status = status;
                this.changeObjs.Add(nameTag, placeChange);
            }
        }
    }

    /// <summary>
    /// Removes the first grid record and the first shown object with this tag from the cell that
    /// pos truncates to. Only that cell is searched, so pos must lie in the cell the object was
    /// stored under; otherwise both lists stay unchanged.
    /// </summary>
    public void RemoveMoveData(string nameTag, Vector3 pos)
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        int gridX = (int)pos.x;
        int gridZ = (int)pos.z;
        lock (this.saveLock)
        {
            if (!this.datas.ContainsKey(gridX))
            {
                return;
            }
            if (!this.datas[gridX].ContainsKey(gridZ))
            {
                return;
            }
            // Only the first match is removed; further records with the same tag stay.
            for (int i = 0; i < this.datas[gridX][gridZ].Count; i++)
            {
                if (this.datas[gridX][gridZ][i].wpTag.Equals(nameTag))
                {
                    this.datas[gridX][gridZ].RemoveAt(i);
                    break;
                }
            }
        }
        // showObjs is changed outside the lock; the save thread does not touch it.
        if (!this.showObjs.ContainsKey(gridX))
        {
            return;
        }
        if (!this.showObjs[gridX].ContainsKey(gridZ))
        {
            return;
        }
        for (int j = 0; j < this.showObjs[gridX][gridZ].Count; j++)
        {
            if (this.showObjs[gridX][gridZ][j].nameTag.Equals(nameTag))
            {
                this.showObjs[gridX][gridZ].RemoveAt(j);
                break;
            }
        }
    }

    /// <summary>
    /// Files an object at its current position. Its PlaceParam goes into datas, the object itself
    /// into showObjs for that cell, and changeObjs records the new position. An object with no
    /// PlaceParam is ignored.
    /// </summary>
    public void AddMoveData(BaseWupi baseWupi)
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        PlaceParam placeParam = baseWupi.GetPlaceParam();
        if (placeParam == null)
        {
            return;
        }
        int gridX = (int)placeParam.pos.x;
        int gridZ = (int)placeParam.pos.z;
        lock (this.saveLock)
        {
            if (!this.datas.ContainsKey(gridX))
            {
                this.datas.Add(gridX, new Dictionary<int, List<PlaceParam>>());
            }
            if (!this.datas[gridX].ContainsKey(gridZ))
            {
                this.datas[gridX].Add(gridZ, new List<PlaceParam>());
            }
            this.datas[gridX][gridZ].Add(placeParam);
            if (!this.showObjs.ContainsKey(gridX))
            {
                this.showObjs.Add(gridX, new Dictionary<int, List<BaseWupi>>());
            }
            if (!this.showObjs[gridX].ContainsKey(gridZ))
            {
                this.showObjs[gridX].Add(gridZ, new List<BaseWupi>());
            }
            this.showObjs[gridX][gridZ].Add(baseWupi);
            // Done inside the lock, so the save thread sees the grid record and the change record
            // together.
            this.AddChangeObjPos(placeParam.wpTag, placeParam.wpType, placeParam.pos);
        }
    }

    /// <summary>
    /// Marks a moved object: change day and regrow day both become today, and newPos is set. An
    /// existing entry keeps its status; a new one keeps whatever status a new PlaceChange starts
    /// with.
    /// </summary>
    private void AddChangeObjPos(string nameTag, float type, Vector3 pos)
    {
        if (this.changeObjs.ContainsKey(nameTag))
        {
            this.changeObjs[nameTag].beChangeDay = HealthManager.instance.dayNum;
            this.changeObjs[nameTag].beRelifeNextDay = HealthManager.instance.dayNum;
            this.changeObjs[nameTag].newPos = pos;
        }
        else
        {
            PlaceChange placeChange = new PlaceChange();
            placeChange.wpType = type;
            placeChange.beChangeDay = HealthManager.instance.dayNum;
            placeChange.beRelifeNextDay = HealthManager.instance.dayNum;
            placeChange.newPos = pos;
            this.changeObjs.Add(nameTag, placeChange);
        }
    }

    /// <summary>
    /// Every clearTimeBetween seconds, hands the player's current position to LoadGameScene.
    /// Nothing runs during a pass or a post-save rebuild, and the timer is frozen then too.
    /// </summary>
    private void Update()
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        if (this.cleaning)
        {
            return;
        }
        if (this.inSaveCleaning)
        {
            return;
        }
        this.clearTime -= Time.deltaTime;
        if (this.clearTime <= 0f)
        {
            this.clearTime = this.clearTimeBetween;
            // LoadGameScene itself decides whether the player has moved far enough to do any work.
            StartCoroutine(this.LoadGameScene(PeoplePlayer.instance.transform.position));
        }
    }

    /// <summary>
    /// Restores the level's saved state from prefs strings, then recreates saved objects from
    /// SQLite and applies the level's scene settings. Each prefs value is parsed only when present
    /// and long enough; a missing or short value leaves that part at its defaults. Floats are read
    /// with the invariant culture to match SaveMyPersonalData.
    /// </summary>
    private void LoadMyPlaceData()
    {
        string handThingsInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerHandThings, GameData.gameLevel);
        if (handThingsInfo != null && !string.Empty.Equals(handThingsInfo))
        {
            // Entries are Name:count pairs joined by commas, as SaveMyPersonalData writes them;
            // empty pieces are skipped.
            string[] handThingEntries = handThingsInfo.Split(',');
            if (handThingEntries.Length > 0)
            {
                for (int i = 0; i < handThingEntries.Length; i++)
                {
                    if (handThingEntries[i] != null && !string.Empty.Equals(handThingEntries[i]))
                    {
                        string[] handThingParts = handThingEntries[i].Split(':');
                        // Names not in the Wuping enum, and entries without a count, are ignored.
                        if (handThingParts.Length > 1 && Enum.IsDefined(typeof(Wuping), handThingParts[0]))
                        {
                            Wuping handThing = (Wuping)Enum.Parse(typeof(Wuping), handThingParts[0]);
                            HandWupingManager.instance.AddHandThing(handThing, Convert.ToInt32(handThingParts[1]));
                        }
                    }
                }
            }
        }
        string toolInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerTool, GameData.gameLevel);
        bool torchLoaded = false;
        if (toolInfo != null && !string.Empty.Equals(toolInfo))
        {
            // Same Name:value format; a name matching no branch is ignored.
            string[] toolEntries = toolInfo.Split(',');
            if (toolEntries.Length > 0)
            {
                for (int j = 0; j < toolEntries.Length; j++)
                {
                    if (toolEntries[j] != null && !string.Empty.Equals(toolEntries[j]))
                    {
                        string[] toolParts = toolEntries[j].Split(':');
                        if (toolParts.Length > 1)
                        {
                            if ("ToolKnife".Equals(toolParts[0]))
                            {
                                ToolDefaultManager.instance.knife.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolAx".Equals(toolParts[0]))
                            {
                                ToolDefaultManager.instance.ax.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolWadiqi".Equals(toolParts[0]))
                            {
                                ToolDefaultManager.instance.wadiqi.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolHigh".Equals(toolParts[0]))
                            {
                                ToolDefaultManager.instance.highTool.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolFire".Equals(toolParts[0]))
                            {
                                // Remembered so the torch is switched to only after all tools are
                                // set.
                                torchLoaded = true;
                                ToolManager.instance.toolHuoba.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolStone".Equals(toolParts[0]))
                            {
                                ToolManager.instance.toolStone.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolZuzi".Equals(toolParts[0]))
                            {
                                ToolManager.instance.toolZuzi.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                            else if ("ToolGong".Equals(toolParts[0]))
                            {
                                ToolManager.instance.toolGong.SetSaveDataEnable(Convert.ToInt16(toolParts[1]));
                            }
                        }
                    }
                }
            }
        }
        // Switching after the loop means the result does not depend on where ToolFire appears in
        // the string.
        if (torchLoaded)
        {
            ToolManager.instance.SwitchHuoba(1);
        }
        string healthInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerHealthInfo, GameData.gameLevel);
        if (healthInfo != null && !string.Empty.Equals(healthInfo))
        {
            // Four values in the order SaveMyPersonalData writes them: myShiwuNum, myWaterNum,
            // myTiliNum, myHealthNum. Fewer than four parts loads nothing.
            string[] healthParts = healthInfo.Split(',');
            if (healthParts.Length > 3)
            {
                HealthManager.instance.ReloadSaveData(Convert.ToSingle(healthParts[0], CultureInfo.InvariantCulture), Convert.ToSingle(healthParts[1], CultureInfo.InvariantCulture), Convert.ToSingle(healthParts[2], CultureInfo.InvariantCulture), Convert.ToSingle(healthParts[3], CultureInfo.InvariantCulture));
            }
        }
        string weatherInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerWeather, GameData.gameLevel);
        if (weatherInfo != null && !string.Empty.Equals(weatherInfo))
        {
            // Order is day type, day time, weather level, weather time. The last two go to
            // WeatherManager and the first two to DayManager.
            string[] weatherParts = weatherInfo.Split(',');
            if (weatherParts.Length > 3)
            {
                WeatherManager.instance.ReloadSaveData(Convert.ToSingle(weatherParts[2], CultureInfo.InvariantCulture), Convert.ToSingle(weatherParts[3], CultureInfo.InvariantCulture));
                DayManager.instance.ReloadSaveData(Convert.ToInt16(weatherParts[0]), Convert.ToSingle(weatherParts[1], CultureInfo.InvariantCulture));
            }
        }
        // The day count has its own pref, separate from the weather string.
        int gameLevelDay = PrefsUtil.GetGameLevelDay(GameData.gameLevel);
        HealthManager.instance.ReloadDayData(gameLevelDay);
        // Without a saved position, the player is placed at the level's start point further down,
        // after saved objects are rebuilt.
        bool positionLoaded = false;
        string positionInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerInfo, GameData.gameLevel);
        if (positionInfo != null && !string.Empty.Equals(positionInfo))
        {
            string[] positionParts = positionInfo.Split(',');
            if (positionParts.Length > 2)
            {
                PeoplePlayer.instance.transform.position = new Vector3(Convert.ToSingle(positionParts[0], CultureInfo.InvariantCulture), Convert.ToSingle(positionParts[1], CultureInfo.InvariantCulture), Convert.ToSingle(positionParts[2], CultureInfo.InvariantCulture));
                positionLoaded = true;
            }
        }
        string cameraInfo = PrefsUtil.GetPrefsPlayerInfo(PrefsPlayerInfo.PlayerCamera, GameData.gameLevel);
        if (cameraInfo != null && !string.Empty.Equals(cameraInfo))
        {
            string[] cameraParts = cameraInfo.Split(',');
            if (cameraParts.Length > 2)
            {
                // The stored camera value is DayManager's transform position.
                DayManager.instance.transform.position = new Vector3(Convert.ToSingle(cameraParts[0], CultureInfo.InvariantCulture), Convert.ToSingle(cameraParts[1], CultureInfo.InvariantCulture), Convert.ToSingle(cameraParts[2], CultureInfo.InvariantCulture));
            }
        }
        // Maps enum names to prefab paths from the five tables, matching the wpName stored with
        // each saved object. Names must be unique across the tables, because Dictionary.Add throws
        // on a repeated key.
        Dictionary<string, string> prefabNames = new Dictionary<string, string>();
        foreach (KeyValuePair<Wuping, string> keyValuePair in Constants.traps)
        {
            prefabNames.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
        }
        foreach (KeyValuePair<BuildThing, string> keyValuePair in Constants.builds)
        {
            prefabNames.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
        }
        foreach (KeyValuePair<Wuping, string> keyValuePair in Constants.otherPuts)
        {
            prefabNames.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
        }
        foreach (KeyValuePair<Wuping, string> keyValuePair in Constants.floorAnimal)
        {
            prefabNames.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
        }
        foreach (KeyValuePair<Wuping, string> keyValuePair in Constants.waterPuts)
        {
            prefabNames.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
        }
        List<PlaceSave> savedObjs = SqliteUtil.ListMySavingData(GameData.gameLevel);
        for (int k = 0; k < savedObjs.Count; k++)
        {
            // Records whose name is in none of the tables are skipped.
            if (prefabNames.ContainsKey(savedObjs[k].wpName))
            {
                GameObject gameObject = PrefabUtil.ProducePrefab(prefabNames[savedObjs[k].wpName]);
                gameObject.GetComponent<BaseWupi>().RebuildSaveData(savedObjs[k]);
            }
        }
        if (!positionLoaded)
        {
            PeoplePlayer.instance.transform.position = this.placeData.GetPeoplePos();
        }
        // These settings come from placeData on every load and are applied after the saved state.
        DayManager.instance.SetCameraColor(this.placeData.GetCameraColor());
        BuildManager.instance.SetSomeBuildHide(this.placeData.ListObjCanBuild());
        PeoplePlayer.instance.ResetSpeed();
        PeoplePlayer.instance.SetHealthCutValue(this.placeData.GetHealthCutValue());
        WeatherManager.instance.SetRainProperty(this.placeData.GetRainProperty());
        HealthManager.instance.CheckPeopleStatus();
        if (this.placeData.GetSceneSound() != null)
        {
            // The value is passed to ProducePrefab like the prefab paths above; null skips it.
            PrefabUtil.ProducePrefab(this.placeData.GetSceneSound());
        }
    }

    /// <summary>
    /// Runs on the save thread inside saveLock, after the database write. It empties changeObjs and
    /// rebuilds datas through BuildAllThings with no bird points and false, where the first pass
    /// passes true. showObjs and the pooled instances are not touched. It is skipped while a
    /// streaming pass is running, and in test mode nothing is cleared.
    /// </summary>
    private void AfterSaveReBuildData()
    {
        if (this.cleaning)
        {
            return;
        }
        if (!GameData.testModel)
        {
            // Keeps Update from starting a pass while datas is empty or half-built.
            this.inSaveCleaning = true;
            this.changeObjs.Clear();
            this.datas.Clear();
            PlaceUtil.BuildAllThings(this.datas, null, this.placeData, false);
            this.inSaveCleaning = false;
        }
    }

    /// <summary>
    /// Runs a pass on the first call, or when the truncated position is more than 5 cells from the
    /// last pass centre on x or z. Smaller moves leave lastX and lastZ alone, so distance is
    /// measured from the last pass, not the last call: from lastX 10, x 15 does nothing and x 16
    /// acts. All work runs as soon as the coroutine starts; only ShowObjs spreads over frames.
    /// </summary>
    private IEnumerator LoadGameScene(Vector3 pos)
    {
        this.x = (int)pos.x;
        this.z = (int)pos.z;
        if (!this.init || Math.Abs(this.x - this.lastX) > 5 || Math.Abs(this.z - this.lastZ) > 5)
        {
            // Set under saveLock, so a save thread either finishes its rebuild of datas first or
            // sees this pass and leaves datas alone.
            lock (this.saveLock)
            {
                this.cleaning = true;
            }
            // First pass: build the whole grid (and bird points) from placeData, then show every
            // cell in the window as fresh instances.
            if (!this.init)
            {
                if (!GameData.testModel)
                {
                    PlaceUtil.BuildAllThings(this.datas, this.birdPoints, this.placeData, true);
                }
                StartCoroutine(this.ShowObjs(0, 0, 0, 0, true, true));
                this.init = true;
            }
            else if (this.lastX != this.x || this.lastZ != this.z)
            {
                // A move of more than twice the half-width (over 36 cells) on either axis leaves
                // no overlap, so every old cell is hidden and the new window is shown in full.
                if (Math.Abs(this.lastX - this.x) > this.limitXLong * 2 || Math.Abs(this.lastZ - this.z) > this.limitZLong * 2)
                {
                    this.CleanObjs(0, 0, 0, 0, true);
                    StartCoroutine(this.ShowObjs(0, 0, 0, 0, true, false));
                }
                else
                {
                    // Overlap of the old and new windows: min is the larger left edge, max the
                    // smaller right edge. Example: lastX 10, x 16, half-width 18 gives minX
                    // (10+16-36+6)/2 = -2 and maxX (10+16+36-6)/2 = 28, the shared part of -8..28
                    // and -2..34. Cells inside stay as they are. The sums are always even, so the
                    // division is exact.
                    int minX = (this.lastX + this.x - this.limitXLong * 2 + Math.Abs(this.lastX - this.x)) / 2;
                    int maxX = (this.lastX + this.x + this.limitXLong * 2 - Math.Abs(this.lastX - this.x)) / 2;
                    int minZ = (this.lastZ + this.z - this.limitZLong * 2 + Math.Abs(this.lastZ - this.z)) / 2;
                    int maxZ = (this.lastZ + this.z + this.limitZLong * 2 - Math.Abs(this.lastZ - this.z)) / 2;
                    this.CleanObjs(minX, maxX, minZ, maxZ, false);
                    StartCoroutine(this.ShowObjs(minX, maxX, minZ, maxZ, false, false));
                }
            }
            // ShowObjs reads this.x and this.z on each frame it runs. Update starts no new pass
            // while cleaning is set, so they stay fixed until it ends.
            this.lastX = this.x;
            this.lastZ = this.z;
        }
        yield return 0;
        yield break;
    }

    /// <summary>
    /// Walks the old window around lastX and lastZ. For each cell outside the kept rectangle, or
    /// every cell when ifCleanAll is set, it hides the cell's shown, unfrozen objects and empties
    /// its list. Frozen objects stay visible but are still dropped from the list. Hidden objects
    /// stay in gameObjs for reuse. It must run before lastX and lastZ move to the new centre.
    /// </summary>
    private void CleanObjs(int minX, int maxX, int minZ, int maxZ, bool ifCleanAll)
    {
        for (int i = this.lastX - this.limitXLong; i <= this.lastX + this.limitXLong; i++)
        {
            if (this.showObjs.ContainsKey(i))
            {
                for (int j = this.lastZ - this.limitZLong; j <= this.lastZ + this.limitZLong; j++)
                {
                    if (ifCleanAll || i < minX || i > maxX || j < minZ || j > maxZ)
                    {
                        if (this.showObjs[i].ContainsKey(j))
                        {
                            for (int k = 0; k < this.showObjs[i][j].Count; k++)
                            {
                                if (this.showObjs[i][j][k].isShow && !this.showObjs[i][j][k].isFrozen)
                                {
                                    this.showObjs[i][j][k].BeHidden();
                                }
                            }
                            this.showObjs[i][j].Clear();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks the new window around x and z and places each grid record through AddData, for cells
    /// outside the kept rectangle, or every cell when ifShowAll is set. It yields one frame after
    /// each column that has data, so a full window takes up to 37 frames. When done it clears
    /// cleaning, which lets Update start the next pass.
    /// </summary>
    private IEnumerator ShowObjs(int minX, int maxX, int minZ, int maxZ, bool ifShowAll, bool isFirstBuild)
    {
        for (int i = this.x - this.limitXLong; i <= this.x + this.limitXLong; i++)
        {
            if (this.datas.ContainsKey(i))
            {
                for (int j = this.z - this.limitZLong; j <= this.z + this.limitZLong; j++)
                {
                    if (ifShowAll || i < minX || i > maxX || j < minZ || j > maxZ)
                    {
                        if (this.datas[i].ContainsKey(j))
                        {
                            // Cells are created on demand so AddData can append to showObjs[i][j].
                            if (!this.showObjs.ContainsKey(i))
                            {
                                this.showObjs.Add(i, new Dictionary<int, List<BaseWupi>>());
                            }
                            if (!this.showObjs[i].ContainsKey(j))
                            {
                                this.showObjs[i].Add(j, new List<BaseWupi>());
                            }
                            for (int k = 0; k < this.datas[i][j].Count; k++)
                            {
                                this.AddData(this.datas[i][j][k], isFirstBuild, i, j);
                            }
                        }
                    }
                }
                yield return 0;
            }
        }
        this.cleaning = false;
        yield return 0;
        yield break;
    }

    /// <summary>
    /// Shows one grid record; tags in followObjs are skipped. Outside the first build, it reuses
    /// the first hidden, unfrozen pooled instance of the same prefab. Otherwise, or when none is
    /// free, it makes a new instance and adds it to the pool. In both paths, a record with status 1
    /// is reset to 0, dated today, once its regrow day has come and it is at least 8 units from
    /// every awayFromHereVe3 point. The record then takes its status from changeObjs before BeShow.
    /// </summary>
    private void AddData(PlaceParam param, bool isFirstBuild, int i, int j)
    {
        if (this.followObjs.Contains(param.wpTag))
        {
            return;
        }
        bool needNewObj = true;
        if (!isFirstBuild && this.gameObjs.ContainsKey(param.prefabName))
        {
            for (int l = 0; l < this.gameObjs[param.prefabName].Count; l++)
            {
                if (!this.gameObjs[param.prefabName][l].isShow && !this.gameObjs[param.prefabName][l].isFrozen)
                {
                    if (this.changeObjs.ContainsKey(param.wpTag))
                    {
                        if (this.changeObjs[param.wpTag].status == 1 && this.changeObjs[param.wpTag].beRelifeNextDay <= HealthManager.instance.dayNum && this.IfAwayFromVe3(param.pos))
                        {
                            this.changeObjs[param.wpTag].status = 0;
                            this.changeObjs[param.wpTag].beRelifeNextDay = HealthManager.instance.dayNum;
                            this.changeObjs[param.wpTag].beChangeDay = HealthManager.instance.dayNum;
                        }
                        param.status = this.changeObjs[param.wpTag].status;
                    }
                    this.gameObjs[param.prefabName][l].BeShow(param.pos, param.scale, param.wpTag, param.status, isFirstBuild);
                    this.showObjs[i][j].Add(this.gameObjs[param.prefabName][l]);
                    needNewObj = false;
                    break;
                }
            }
        }
        if (needNewObj)
        {
            GameObject gameObject = PrefabUtil.ProducePrefab(param.prefabName);
            if (this.changeObjs.ContainsKey(param.wpTag))
            {
                if (this.changeObjs[param.wpTag].status == 1 && this.changeObjs[param.wpTag].beRelifeNextDay <= HealthManager.instance.dayNum && this.IfAwayFromVe3(param.pos))
                {
                    this.changeObjs[param.wpTag].status = 0;
                    this.changeObjs[param.wpTag].beRelifeNextDay = HealthManager.instance.dayNum;
                    this.changeObjs[param.wpTag].beChangeDay = HealthManager.instance.dayNum;
                }
                param.status = this.changeObjs[param.wpTag].status;
            }
            gameObject.GetComponent<BaseWupi>().wpType = param.wpType;
            gameObject.GetComponent<BaseWupi>().BeShow(param.pos, param.scale, param.wpTag, param.status, isFirstBuild);
            this.showObjs[i][j].Add(gameObject.GetComponent<BaseWupi>());
            if (!this.gameObjs.ContainsKey(param.prefabName))
            {
                this.gameObjs.Add(param.prefabName, new List<BaseWupi>());
            }
            this.gameObjs[param.prefabName].Add(gameObject.GetComponent<BaseWupi>());
        }
    }

    /// <summary>
    /// Starts a save. Everything that reads scene objects runs here on the main thread: level
    /// status, tasks, prefs and the mySaveData snapshot. The database writes and the grid rebuild
    /// then run on a background thread. That thread is not joined, so this method returns before
    /// the database is written.
    /// </summary>
    public void SaveChangeDataObj()
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        // A level in status 1 moves to status 2 once the day count reaches its entry in
        // sceneMainTaskDayMap; a level without an entry keeps its status.
        if (GameData.gameLevel > 0 && PrefsUtil.GetLevelStatus(GameData.gameLevel) == 1)
        {
            int dayNum = HealthManager.instance.dayNum;
            if (Constants.sceneMainTaskDayMap.ContainsKey(GameData.gameLevel) && Constants.sceneMainTaskDayMap[GameData.gameLevel] <= dayNum)
            {
                PrefsUtil.SetLevelStatus(GameData.gameLevel, 2);
            }
        }
        // Replaced by the list TaskManager returns, which the save thread then writes.
        this.needSavetasks.Clear();
        this.needSavetasks = TaskManager.instance.SaveTasksAndChangeUI();
        this.SaveMyPersonalData();
        this.myPlaceDatas.Clear();
        for (int i = 0; i < this.mySaveData.Count; i++)
        {
            // Objects whose GetPlaceSave returns null are left out of the save.
            if (this.mySaveData[i].GetPlaceSave() != null)
            {
                this.myPlaceDatas.Add(this.mySaveData[i].GetPlaceSave());
            }
        }
        Thread thread = new Thread(new ThreadStart(this.SyncSaveAllData));
        // A background thread does not keep the process alive after the foreground threads end.
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Runs on the save thread in this order: tasks, then change records and hidden tasks, then
    /// placed objects and food history, then closing the database, and only after all that the grid
    /// rebuild. Any exception is logged by its message and ends the save at that step, skipping the
    /// rebuild; the lock is released either way.
    /// </summary>
    private void SyncSaveAllData()
    {
        // changeObjs, foodHistory and datas are written, cleared and rebuilt under saveLock, which
        // the main thread also takes wherever it changes them, so nothing is lost or read
        // half-rebuilt.
        lock (this.saveLock)
        {
            try
            {
                Debug.Log("start save");
                SqliteUtil.SaveMyTasks(this.needSavetasks, GameData.gameLevel);
                this.GoThreadSaveTask();
                this.GoThreadSaveMyPlaceData();
                SqliteUtil.CloseDb();
                Debug.Log("save success");
                Debug.Log("changeobjs:" + this.changeObjs.Count);
                this.AfterSaveReBuildData();
                Debug.Log("reset data success");
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
            }
        }
    }

    /// <summary>
    /// foodHistory is cleared once written, so each save writes only the entries added since the
    /// previous save.
    /// </summary>
    private void GoThreadSaveMyPlaceData()
    {
        SqliteUtil.SavingMyData(GameData.gameLevel, this.myPlaceDatas);
        SqliteUtil.SaveMyFoodHistory(GameData.gameLevel, this.foodHistory);
        this.foodHistory.Clear();
    }

    private void GoThreadSaveTask()
    {
        // Change records are written only when there are any.
        if (this.changeObjs.Count > 0)
        {
            SqliteUtil.SavingChangeData(GameData.gameLevel, this.changeObjs);
        }
        HideTaskManager.instance.SaveHideTasks();
    }

    /// <summary>
    /// Writes hand things, health, day and weather, tools, day count, player position and camera
    /// position to per-level prefs, in the formats LoadMyPlaceData parses. Floats use the invariant
    /// culture so the decimal separator matches what the loader expects.
    /// </summary>
    private void SaveMyPersonalData()
    {
        if (HandWupingManager.instance.handThings.Count > 0)
        {
            string handThingsText = string.Empty;
            int counted = 0;
            bool wroteAny = false;
            // Entries with count 0 are skipped, but a comma still follows every entry after the
            // first written one, except the last. With counts 2, 0, 3 the text is X:2,,Z:3, and a
            // trailing zero leaves X:2, at the end; the loader skips the empty pieces.
            foreach (KeyValuePair<Wuping, int> keyValuePair in HandWupingManager.instance.handThings)
            {
                counted++;
                if (keyValuePair.Value > 0)
                {
                    handThingsText = handThingsText + keyValuePair.Key.ToString() + ":" + keyValuePair.Value;
                    wroteAny = true;
                }
                if (counted < HandWupingManager.instance.handThings.Count)
                {
                    if (wroteAny)
                    {
                        handThingsText += ",";
                    }
                }
            }
            PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerHandThings, GameData.gameLevel, handThingsText);
        }
        else
        {
            // An empty hand stores null; LoadMyPlaceData restores nothing from a null or empty
            // value.
            PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerHandThings, GameData.gameLevel, null);
        }
        string healthText = HealthManager.instance.myShiwuNum.ToString(CultureInfo.InvariantCulture) + ","
            + HealthManager.instance.myWaterNum.ToString(CultureInfo.InvariantCulture) + ","
            + HealthManager.instance.myTiliNum.ToString(CultureInfo.InvariantCulture) + ","
            + HealthManager.instance.myHealthNum.ToString(CultureInfo.InvariantCulture);
        PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerHealthInfo, GameData.gameLevel, healthText);
        // The order must match the indices LoadMyPlaceData reads: day type, day time, weather
        // level, weather time.
        string weatherText = DayManager.instance.currentType + ","
            + DayManager.instance.currentTime.ToString(CultureInfo.InvariantCulture) + ","
            + WeatherManager.instance.level.ToString(CultureInfo.InvariantCulture) + ","
            + WeatherManager.instance.time.ToString(CultureInfo.InvariantCulture);
        PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerWeather, GameData.gameLevel, weatherText);
        string toolsText = string.Empty;
        // Each tool is saved only when its object is active and its count is positive; the torch
        // uses its time instead. ToolGong is saved whenever it is active, even with 0.
        if (ToolDefaultManager.instance.knife.gameObject.activeSelf && ToolDefaultManager.instance.knife.num > 0)
        {
            toolsText = toolsText + "ToolKnife:" + ToolDefaultManager.instance.knife.num + ",";
        }
        if (ToolDefaultManager.instance.ax.gameObject.activeSelf && ToolDefaultManager.instance.ax.num > 0)
        {
            toolsText = toolsText + "ToolAx:" + ToolDefaultManager.instance.ax.num + ",";
        }
        if (ToolDefaultManager.instance.wadiqi.gameObject.activeSelf && ToolDefaultManager.instance.wadiqi.num > 0)
        {
            toolsText = toolsText + "ToolWadiqi:" + ToolDefaultManager.instance.wadiqi.num + ",";
        }
        if (ToolDefaultManager.instance.highTool.gameObject.activeSelf && ToolDefaultManager.instance.highTool.num > 0)
        {
            toolsText = toolsText + "ToolHigh:" + ToolDefaultManager.instance.highTool.num + ",";
        }
        if (ToolManager.instance.toolHuoba.gameObject.activeSelf && ToolManager.instance.toolHuoba.time > 0)
        {
            toolsText = toolsText + "ToolFire:" + ToolManager.instance.toolHuoba.time + ",";
        }
        if (ToolManager.instance.toolStone.gameObject.activeSelf && ToolManager.instance.toolStone.num > 0)
        {
            toolsText = toolsText + "ToolStone:" + ToolManager.instance.toolStone.num + ",";
        }
        if (ToolManager.instance.toolZuzi.gameObject.activeSelf && ToolManager.instance.toolZuzi.num > 0)
        {
            toolsText = toolsText + "ToolZuzi:" + ToolManager.instance.toolZuzi.num + ",";
        }
        if (ToolManager.instance.toolGong.gameObject.activeSelf)
        {
            toolsText = toolsText + "ToolGong:" + ToolManager.instance.toolGong.num + ",";
        }
        // Written even when no tool qualifies (an empty list), so tools used up since an earlier
        // save do not come back on load.
        toolsText = toolsText.TrimEnd(',');
        PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerTool, GameData.gameLevel, toolsText);
        // Read back through GetGameLevelDay and ReloadDayData.
        PrefsUtil.SetGameLevelDay(GameData.gameLevel, HealthManager.instance.dayNum);
        string positionText = PeoplePlayer.instance.transform.position.x.ToString(CultureInfo.InvariantCulture) + ","
            + PeoplePlayer.instance.transform.position.y.ToString(CultureInfo.InvariantCulture) + ","
            + PeoplePlayer.instance.transform.position.z.ToString(CultureInfo.InvariantCulture);
        PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerInfo, GameData.gameLevel, positionText);
        string cameraText = DayManager.instance.transform.position.x.ToString(CultureInfo.InvariantCulture) + ","
            + DayManager.instance.transform.position.y.ToString(CultureInfo.InvariantCulture) + ","
            + DayManager.instance.transform.position.z.ToString(CultureInfo.InvariantCulture);
        PrefsUtil.SetPrefsPlayerInfo(PrefsPlayerInfo.PlayerCamera, GameData.gameLevel, cameraText);
    }

    /// <summary>
    /// Merges change records from the database into changeObjs; an in-memory record with the same
    /// tag is kept over the stored one. SqliteUtil.ListChangeObjCanShowData decides which records
    /// qualify.
    /// </summary>
    public void FlushDataOneDayStart()
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        lock (this.saveLock)
        {
            Dictionary<string, PlaceChange> savedChanges = SqliteUtil.ListChangeObjCanShowData(GameData.gameLevel);
            if (savedChanges.Count > 0)
            {
                foreach (KeyValuePair<string, PlaceChange> keyValuePair in savedChanges)
                {
                    if (!PlaceManager.instance.changeObjs.ContainsKey(keyValuePair.Key))
                    {
                        PlaceManager.instance.changeObjs.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// True when pos is at least 8 units from every point in awayFromHereVe3, and always true in
    /// level 0; an empty list also gives true. A point exactly 8 away counts as away, since only
    /// distances below 8 fail.
    /// </summary>
    public bool IfAwayFromVe3(Vector3 pos)
    {
        if (GameData.gameLevel == 0)
        {
            return true;
        }
        for (int i = 0; i < this.awayFromHereVe3.Count; i++)
        {
            if (Vector3.Distance(pos, this.awayFromHereVe3[i]) < 8f)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Adds foodValue to today's total for the given kind: 0 to meatFoodValue, 1 to fruitFoodValue,
    /// 2 to co3FoodValue. Any other type still creates today's entry but adds nothing.
    /// </summary>
    public void AddFoodHistory(int foodType, float foodValue)
    {
        if (GameData.gameLevel == 0)
        {
            return;
        }
        int dayNum = HealthManager.instance.dayNum;
        lock (this.saveLock)
        {
            if (!this.foodHistory.ContainsKey(dayNum))
            {
                this.foodHistory.Add(dayNum, new PlaceFood());
            }
            if (foodType == 0)
            {
                this.foodHistory[dayNum].meatFoodValue += foodValue;
            }
            else if (foodType == 1)
            {
                this.foodHistory[dayNum].fruitFoodValue += foodValue;
            }
            else if (foodType == 2)
            {
                this.foodHistory[dayNum].co3FoodValue += foodValue;
            }
        }
    }
        }
