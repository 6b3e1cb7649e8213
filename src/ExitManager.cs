/*
 * Runs the pause panel, the game-over panel, manual save, save-and-quit and auto-save. A shared
 * saving flag blocks every button handler and further saves while a save is running. The panels
 * set Time.timeScale to 0, so their coroutines wait in real time. StartAutoSaveGame waits in
 * scaled time, so it stalls while a panel is open. saveSuccess records whether a manual save
 * finished since OpenExit last ran. WillDieCantSave uses it to decide whether to warn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitManager : MonoBehaviour
{
    public static ExitManager instance;

    public GameObject allObj;

    public GameObject resumeBtnObj;
    public GameObject saveBtnObj;
    public GameObject backBtnObj;
    public GameObject saveAndBackBtnObj;

    public GameObject resumeGrayBtnObj;
    public GameObject saveGrayBtnObj;
    public GameObject backGrayBtnObj;
    public GameObject saveAndBackGrayBtnObj;

    public GameObject gameOverObj;

    public Text dayText;
    public Text gameOverDayText;

    public Image iconSprite;
    public Text sceneTitle;

    public Text whyDieText;

    /// <summary>
    /// Unused in the code shown here.
    /// </summary>
    private int currentDay;

    private List<PlaceFood> currentPlaceFood;

    /// <summary>
    /// Set while a manual save or an auto-save is running. Every public handler returns early while
    /// it is set.
    /// </summary>
    private bool saving;
    /// <summary>
    /// Cleared by OpenExit and set by SaveGameSuccess. WillDieCantSave shows its warning only while
    /// it is false.
    /// </summary>
    private bool saveSuccess;

    // 危险状态描述规则 0饥饿; 1口渴; 2生病; 3感觉有点饿; 4感觉有点渴; 5体力快不行; 6感觉生病了; 7需要吃肉类食物; 8需要吃蔬菜水果类食物; 9需要吃碳水化合物食物
    private Dictionary<int, string[]> dangerMsg = new Dictionary<int, string[]>()
    {
        { 0, new string[]{ "快要饿死了", "快要餓死了", "Really hungry" }},
        { 1, new string[]{ "快要渴死了", "快要渴死了", "Really thirsty" }},
        { 2, new string[]{ "病的很严重", "病的很嚴重", "Feeling sick" }},
        { 3, new string[]{ "感觉有点饿", "感覺有點餓", "Really hungry" }},
        { 4, new string[]{ "感觉有点渴", "感覺有點渴", "Really thirsty" }},
        { 5, new string[]{ "体力快不行", "體力快不行", "Really tired" }},
        { 6, new string[]{ "感觉生病了", "感覺生病了", "Feeling sick" }},
        { 7, new string[]{ "需要吃肉类食物", "需要吃肉類食物", "Need to eat meat" }},
        { 8, new string[]{ "需要吃蔬果类食物", "需要吃蔬果類食物", "Need to eat fruits and vegetables" }},
        { 9, new string[]{ "需要吃碳水化合物食物", "需要吃碳水化合物食物", "Need to eat carbohydrate food" }},
    };

    /// <summary>
    /// Keeps the scene icon and title from being reloaded on every pause. It is set even when the
    /// level has no entry, so a missing entry is not retried.
    /// </summary>
    private bool hasShowGameSceneIcon = false;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void ShowGameSceneIcon()
    {
        if (!hasShowGameSceneIcon)
        {
            if (Constants.sceneInfoMap.ContainsKey(GameData.gameLevel))
            {
                iconSprite.sprite = BuildUtil.GetSceneSprite(GameData.gameLevel);

                // Column 1 is the default title. Columns 2 and 3 replace it for ChineseFt and
                // English.
                string title = Constants.sceneInfoMap[GameData.gameLevel][1];
                if (GameData.lang.Equals(Language.ChineseFt))
                {
                    title = Constants.sceneInfoMap[GameData.gameLevel][2];
                }
                else if (GameData.lang.Equals(Language.English))
                {
                    title = Constants.sceneInfoMap[GameData.gameLevel][3];
                }

                sceneTitle.text = title;
            }

            hasShowGameSceneIcon = true;
        }
    }

    public void OpenGameOver()
    {
        if (saving)
        {
            return;
        }

        PeoplePlayer.instance.peopleSound.EndAudio();
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();

        // The cause is picked in order: food below 1, then water below 1, otherwise sickness. So
        // when both food and water are at 0, the hunger text is shown.
        if (HealthManager.instance.myShiwuNum < 1)
        {
            whyDieText.text = LangUtil.GetValue(LangKey.IAmDieByHungry);
        }
        else if (HealthManager.instance.myWaterNum < 1)
        {
            whyDieText.text = LangUtil.GetValue(LangKey.IAmDieByThirsty);
        }
        else
        {
            whyDieText.text = LangUtil.GetValue(LangKey.IAmDieBySick);
        }

        // Pausing here also freezes any auto-save that is waiting in scaled time.
        Time.timeScale = 0;
        gameOverDayText.text = HealthManager.instance.dayNum + "";
        gameOverObj.SetActive(true);
    }

    public void OpenExit()
    {
        if (saving)
        {
            return;
        }

        // The panel will not open while the player is busy, is being threatened, or the game-over
        // panel is up. The danger case shows a message for 4 seconds.
        if (PeoplePlayer.instance.DoingSomething())
        {
            return;
        }

        if (PeoplePlayer.instance.inDangerNum>0)
        {
            GMManager.instance.ShowText(LangUtil.GetValue(LangKey.BeSeeByDangerAnimal), 4.0f);
            return;
        }

        if (gameOverObj.activeSelf)
        {
            return;
        }

        ShowGameSceneIcon();
        
        // Starts a new panel session, so WillDieCantSave warns again until a manual save succeeds.
        saveSuccess = false;

        PeoplePlayer.instance.peopleSound.EndAudio();
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();

        Time.timeScale = 0;
        allObj.SetActive(true);

        CheckPeopleStatus();
    }

    private void CheckPeopleStatus()
    {
        int dangerCount = 0;
        // Each stat below its danger threshold adds one. For example, food under
        // Constants.shiwuDangerMax with normal water and health gives 1, which greys out both save
        // buttons.
        if (HealthManager.instance.myShiwuNum < Constants.shiwuDangerMax)
        {
            dangerCount++;
        }
        if (HealthManager.instance.myWaterNum < Constants.waterDangerMax)
        {
            dangerCount++;
        }
        if (HealthManager.instance.myHealthNum < Constants.healthDangerMax)
        {
            dangerCount++;
        }

        dayText.text = HealthManager.instance.dayNum + "";

        // Resume and back are always re-enabled here, because SaveGame greys them out and the
        // panel may be reopened later.
        resumeBtnObj.SetActive(true);
        resumeGrayBtnObj.SetActive(false);
        backBtnObj.SetActive(true);
        backGrayBtnObj.SetActive(false);

        if (dangerCount > 0)
        {
            saveBtnObj.SetActive(false);
            saveGrayBtnObj.SetActive(true);
            saveAndBackBtnObj.SetActive(false);
            saveAndBackGrayBtnObj.SetActive(true);
        }
        else
        {
            saveBtnObj.SetActive(true);
            saveGrayBtnObj.SetActive(false);
            saveAndBackBtnObj.SetActive(true);
            saveAndBackGrayBtnObj.SetActive(false);
        }
    }

    public void ClickWhatTypeDanger(int type)
    {
        if (dangerMsg.ContainsKey(type))
        {
            string msg;
            // Index 0 is for Chinese and 1 for ChineseFt. Every other language falls back to index
            // 2. Types not in dangerMsg show nothing.
            if (GameData.lang.Equals(Language.Chinese))
            {
                msg = dangerMsg[type][0];
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                msg = dangerMsg[type][1];
            }
            else
            {
                msg = dangerMsg[type][2];
            }

            GMManager.instance.ShowText(msg, 2.0f);
        }
    }

    public void ResumeExit()
    {
        if (saving)
        {
            return;
        }

        PeoplePlayer.instance.peopleSound.PlayCancelBoard();
        // Resuming after save-and-quit stops the quit that is still on its way.
        StopAllCoroutines();

        // Unpausing lets any waiting auto-save continue.
        Time.timeScale = 1;
        allObj.SetActive(false);
    }

    public void BackToMenu()
    {
        if (saving)
        {
            return;
        }
        // timeScale is global and survives the scene load, so it must be set back to 1 before
        // leaving. Unlike ReloadGame, this also clears GameData.toGamePlay.
        Time.timeScale = 1;
        GameData.toGamePlay = false;
        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();
        SceneManager.LoadScene("Loading");
    }

    public void ReloadGame()
    {
        if (saving)
        {
            return;
        }
        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();
        Time.timeScale = 1;
        SceneManager.LoadScene("Loading");
    }

    public void SaveGame()
    {
        if (saving)
        {
            return;
        }
        saving = true;

        // All four actions are greyed out until SaveGameSuccess re-enables resume and back. Save
        // and save-and-quit stay grey for the rest of this panel session.
        resumeBtnObj.SetActive(false);
        resumeGrayBtnObj.SetActive(true);
        backBtnObj.SetActive(false);
        backGrayBtnObj.SetActive(true);
        saveBtnObj.SetActive(false);
        saveGrayBtnObj.SetActive(true);
        saveAndBackBtnObj.SetActive(false);
        saveAndBackGrayBtnObj.SetActive(true);

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.DoSaving), 4);

        // 将所有游戏内容的使用数据存入存档。
        PlaceManager.instance.SaveChangeDataObj();

        StartCoroutine(SaveGameSuccess());

        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();
    }

    IEnumerator SaveGameSuccess()
    {
        // Real-time wait, because the game is paused while the panel is open.
        yield return new WaitForSecondsRealtime(4.0f);

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.SaveGameSuccess), 2);

        saveSuccess = true;
        saving = false;

        resumeBtnObj.SetActive(true);
        resumeGrayBtnObj.SetActive(false);
        backBtnObj.SetActive(true);
        backGrayBtnObj.SetActive(false);
    }

    public void SaveGameAndQuit()
    {
        if (saving)
        {
            return;
        }

        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();

        // Timeline: the save releases the saving flag at 4 seconds, QuitSuccess shows the quitting
        // text at 6 seconds, and RealQuitSuccess loads the scene at 8 seconds. ResumeExit can
        // cancel the quit only between 4 and 8 seconds, because saving blocks it before that.
        SaveGame();
        StartCoroutine(QuitSuccess());
    }

    IEnumerator QuitSuccess()
    {
        yield return new WaitForSecondsRealtime(6.0f);

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.DoQuiting), 2);

        StartCoroutine(RealQuitSuccess());
    }

    // 保存成功退出
    IEnumerator RealQuitSuccess()
    {
        yield return new WaitForSecondsRealtime(2.0f);

        Time.timeScale = 1;

        GameData.toGamePlay = false;

        SceneManager.LoadScene("Loading");
    }

    /// <summary>
    /// Does nothing during a save or after a successful one. Otherwise it tells the player a save
    /// is not possible in their condition.
    /// </summary>
    public void WillDieCantSave()
    {
        if (saving)
        {
            return;
        }

        if (saveSuccess)
        {
            return;
        }

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.CanNotSaveByDangerBody), 2);
    }

    public void AutoSaveGame(float waitTime)
    {
        if (saving)
        {
            return;
        }
        // The flag is taken before the checks and released on each early return. If any stat is
        // below its danger threshold, the auto-save is skipped without a message.
        saving = true;

        if (HealthManager.instance.myShiwuNum < Constants.shiwuDangerMax)
        {
            saving = false;
            return;
        }
        if (HealthManager.instance.myWaterNum < Constants.waterDangerMax)
        {
            saving = false;
            return;
        }
        if (HealthManager.instance.myHealthNum < Constants.healthDangerMax)
        {
            saving = false;
            return;
        }

        StartCoroutine(StartAutoSaveGame(waitTime));
    }

    IEnumerator StartAutoSaveGame(float time)
    {
        // Scaled time, unlike the manual-save coroutines, so this wait does not advance while
        // Time.timeScale is 0.
        yield return new WaitForSeconds(time);

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.AutoSaveGame), 2);

        PlaceManager.instance.SaveChangeDataObj();

        // Holds the saving flag for 4 more seconds, matching the manual save's delay before the
        // success text.
        yield return new WaitForSeconds(4.0f);

        GMManager.instance.ShowText(LangUtil.GetValue(LangKey.SaveGameSuccess), 2);

        saving = false;
    }
}
