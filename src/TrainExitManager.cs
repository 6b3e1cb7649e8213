/*
 * Runs the pause/exit panel of the teaching task: it pauses the game, shows finished or unfinished
 * content and buttons by TrainManager.trainStart, and resumes or leaves. Every exit path sets
 * Time.timeScale back to 1, because that value is global and would otherwise stay 0 in the next
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainExitManager : MonoBehaviour
{
    public static TrainExitManager instance;

    public GameObject allObj;

    public GameObject finishTrainObj; //完成了教学任务
    public GameObject unfinishTrainObj; //未完成教学任务
    public GameObject challBtn;
    public GameObject unChallBtn;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Update()
    {
        // Escape opens the panel only on Android, where it reports the system back key.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                OpenExit();
            }
        }
    }

    public void OpenExit()
    {
        Time.timeScale = 0;
        // Any step above 21 counts as finished and enables the challenge button.
        if (TrainManager.instance.trainStart > 21)
        {
            finishTrainObj.SetActive(true);
            unfinishTrainObj.SetActive(false);
            challBtn.SetActive(true);
            unChallBtn.SetActive(false);
        }
        else
        {
            finishTrainObj.SetActive(false);
            unfinishTrainObj.SetActive(true);
            challBtn.SetActive(false);
            unChallBtn.SetActive(true);
        }
        // Past step 23 in level 0, the point tip is turned off while the panel is open.
        if(GameData.gameLevel == 0 && TrainManager.instance.trainStart >= 24)
        {
            PointTipNewManager.instance.SetDisable();
        }
        allObj.SetActive(true);
        PeoplePlayer.instance.peopleSound.EndAudio();
        PeoplePlayer.instance.peopleSound.PlayJiemianBoard();
    }

    public void ResumeExit()
    {
        Time.timeScale = 1;
        allObj.SetActive(false);
        PeoplePlayer.instance.peopleSound.PlayCancelBoard();
    }

    public void BackToMenu()//回到主菜单
    {
        Time.timeScale = 1;
        GameData.toGamePlay = false;
        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();
        SceneManager.LoadScene("Loading");
    }

    public void ToPlace1Change()
    {
        Time.timeScale = 1;
        GameData.toGamePlay = true;
        // Leaving this way sets gameLevel to 1 and toGamePlay to true before the Loading scene
        // loads.
        GameData.gameLevel = 1;
        PeoplePlayer.instance.peopleSound.PlayBtnClickBoard();
        SceneManager.LoadScene("Loading");
    }
}
