/*
 * Starts a game or returns home from the selection scene. Both game entries set GameData.gameLevel
 * and toGamePlay, then load the Loading scene, with the click sound played through SelectManager's
 * instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToGameManager : MonoBehaviour
{

    public static ToGameManager instance;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Update()
    {
        // The Android back button arrives as Escape; it returns home only on that platform.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (RuntimePlatform.Android.Equals(Application.platform))
            {
                ToHome();
            }
        }
    }

    public void ToTrainGame()
    {
        GameData.gameLevel = 0;
        GameData.toGamePlay = true;
        SelectManager.instance.PlayBtnClickSound();
        SceneManager.LoadScene("Loading");
    }

    public void ToPlaceGame(int level)
    {
        // Levels without an entry in Constants.sceneInfoMap are ignored.
        if (!Constants.sceneInfoMap.ContainsKey(level))
        {
            return;
        }
        GameData.gameLevel = level;
        GameData.toGamePlay = true;
        SelectManager.instance.PlayBtnClickSound();
        SceneManager.LoadScene("Loading");
    }

    public void ToHome()
    {
        SelectManager.instance.PlayBtnClickSound();
        SceneManager.LoadScene("Home");
    }
}
