#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectManager : MonoBehaviour
{

    public static SelectManager instance;
    public RectTransform goldNumText;
    public RectTransform goldNumRect;
    public RectTransform goldImageRect;
    public RectTransform taskNumRect;
    public RectTransform taskNumBoxRect;
    public RectTransform taskNumText;
    BaseIndex lastIndex;
    public GameObject mengBanObj;
    public BaseIndex trapIndex;
    public BaseIndex catchIndex;
    public BaseIndex toolIndex;
    public BaseIndex foodIndex;
    public BaseIndex tinengIndex;
    public BaseIndex taskIndex;
    public BaseIndex settingsIndex;
    public BaseIndex sceneDetailIndex;
    public BaseIndex rechargeIndex;

    int finishTaskNum;

    //语言调节
    public LangTextCls[] langTexts;

    public SceneItem[] sceneItems;

    AudioSource audioSource;
    public AudioClip openDituClip;
    public AudioClip comeJiemianClip;
    public AudioClip comBtnClickClip;
    public AudioClip comCancelClip;

    // Use this for initialization
    void Awake()
    {
        Application.targetFrameRate = 30;
        SqliteUtil.InitDb();
        ResetLanguageText();
        audioSource = GetComponent<AudioSource>();
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        GameData.homeTalkTip = true;
        PrefabUtil.CreateHomeMusic();
        finishTaskNum = SqliteUtil.GetFinishTaskCount();
        SetGoldNum(PrefsUtil.GetGoldLuoboNum(), finishTaskNum);
        SqliteUtil.CloseDb();
    }

    void SetGoldNum(int num, int taskNum)
    {
        goldNumText.GetComponent<Text>().text = num + "";
        taskNumText.GetComponent<Text>().text = taskNum + "";
        StartCoroutine(ExpandGoldNumRect());
    }

    public void ResetGoldNum()
    {
        int num = PrefsUtil.GetGoldLuoboNum();
        goldNumText.GetComponent<Text>().text = num + "";
        StartCoroutine(ExpandGoldNumRect());
    }

    IEnumerator ExpandGoldNumRect()
    {
        yield return new WaitForSeconds(0.1f);
        goldNumRect.sizeDelta = new Vector2(goldNumText.sizeDelta.x + 60, goldNumRect.sizeDelta.y);
        StartCoroutine(ExpandTaskNumRect());
    }

    IEnumerator ExpandTaskNumRect()
    {
        yield return null;
        taskNumRect.position = new Vector3(goldImageRect.position.x + 18, taskNumRect.position.y, taskNumRect.position.z);
        taskNumBoxRect.sizeDelta = new Vector2(taskNumText.sizeDelta.x + 40, taskNumBoxRect.sizeDelta.y);
    }

    public void OpenSettingsIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = settingsIndex;
        settingsIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenTaskIndex()
    {
        if (finishTaskNum == 0)
        {
            return;
        }
        mengBanObj.SetActive(true);
        lastIndex = taskIndex;
        taskIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenTinengIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = tinengIndex;
        tinengIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenFoodIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = foodIndex;
        foodIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenToolIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = toolIndex;
        toolIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenCatchIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = catchIndex;
        catchIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenTrapIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = trapIndex;
        trapIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenRechargeIndex()
    {
        mengBanObj.SetActive(true);
        lastIndex = rechargeIndex;
        rechargeIndex.OpenIndex();
        PlayJiemianSound();
    }

    public void OpenSceneDetail(int level)
    {
        if (Constants.sceneInfoMap.ContainsKey(level))
        {
            mengBanObj.SetActive(true);
            lastIndex = sceneDetailIndex;
            sceneDetailIndex.OpenIndexByInt(level);
            audioSource.clip = openDituClip;
            SoundUtil.Play(audioSource);
        }
    }

    public void CloseIndex()
    {
        if (lastIndex != null)
        {
            if (!lastIndex.canClose)
            {
                return;
            }
            lastIndex.CloseIndex();
            lastIndex = null;
            PlayCancelSound();
        }
        mengBanObj.SetActive(false);
    }

    public void ResetLanguageText()
    {
        int langLength = langTexts.Length;
        for (int i = 0; i < langLength; i++)
        {
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
        foreach (SceneItem item in sceneItems)
        {
            item.SetSceneNameByLang();
        }
    }

    public void SyncResetLevel(int targetLevel)
    {
        foreach (SceneItem item in sceneItems)
        {
            item.SyncReWriteLevelNumData(targetLevel);
        }
    }

    public void PlayJiemianSound()
    {
        audioSource.clip = comeJiemianClip;
        SoundUtil.Play(audioSource);
    }

    public void PlayBtnClickSound()
    {
        audioSource.clip = comBtnClickClip;
        SoundUtil.Play(audioSource);
    }

    public void PlayCancelSound()
    {
        audioSource.clip = comCancelClip;
        SoundUtil.Play(audioSource);
    }
}
