/*
 * Drives an overlay panel that shows a per-level image, a marker at the player's position and
 * icons for the entries in MapManager.instance.icons. Init reads the level's image size and world
 * bounds from Constants and the saved status from PrefsUtil. OpenDitu either asks for a purchase
 * or calls TrueOpenDitu, which refreshes icons and places the marker. Both use V3ToV2 to turn
 * world x/z into panel coordinates. Update counts down the temporary unlock started by TempBuyDitu
 * and dims the button when it ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DituManager : MonoBehaviour
{
    public static DituManager instance;

    public GameObject dituMengban;
    public GameObject dituBiankuang;
    public RectTransform ditu;
    public RectTransform dituOut;
    public RectTransform stayPoint; // 玩家位置

    // 地图宽高 left right top bottom
    private float w;
    private float h;
    private float left;
    private float right;
    private float top;
    private float bottom;

    public Transform iconParent;

    /// <summary>
    /// Cache of created icons, keyed like MapManager.instance.icons, so each icon object is made
    /// once and reused on later opens.
    /// </summary>
    private Dictionary<string, RectTransform> dituIcons = new Dictionary<string, RectTransform>();

    // 地图状态 0 永久不解锁 1永久解锁 2临时解锁
    private int dituStatus;

    public Image dituBtnIcon;
    public Text dituBtnNum;

    /// <summary>
    /// Seconds left on a temporary unlock; zero means none is running, and OpenDitu and Update both
    /// test it for that.
    /// </summary>
    private float tempTime;
    /// <summary>
    /// Counts down to the next refresh of the countdown text, so the label changes about once per
    /// second instead of every frame.
    /// </summary>
    private float tempBetween = 1.0f;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        Init();
    }

    public void FirstRechargeLockDitu()
    {
        // This unlock applies to level 1 only; other levels keep their status.
        if (GameData.gameLevel != 1)
        {
            return;
        }

        // Only raises the status, so a saved value of 1 is not touched and the color and save
        // calls do not repeat.
        if (dituStatus<1)
        {
            dituStatus = 1;
            dituBtnIcon.color = new Color(1, 1, 1, 1);
            PrefsUtil.LockedDituStatus(GameData.gameLevel);
        }
        
    }

    private void Init()
    {
        // Both tables must hold the level. Otherwise w stays 0 and OpenDitu refuses to open.
        if (Constants.sceneDituMap.ContainsKey(GameData.gameLevel) && Constants.sceneDituWHMap.ContainsKey(GameData.gameLevel))
        {
            w = Constants.sceneDituWHMap[GameData.gameLevel][0];
            h = Constants.sceneDituWHMap[GameData.gameLevel][1];
            left = Constants.sceneDituWHMap[GameData.gameLevel][2];
            right = Constants.sceneDituWHMap[GameData.gameLevel][3];
            top = Constants.sceneDituWHMap[GameData.gameLevel][4];
            bottom = Constants.sceneDituWHMap[GameData.gameLevel][5];

            Sprite sp = Resources.Load(Constants.sceneDituMap[GameData.gameLevel], typeof(Sprite)) as Sprite;
            ditu.GetComponent<Image>().sprite = sp;
            ditu.sizeDelta = new Vector2(w, h);
            // The outer frame is 120 units wider and taller than the image, so it leaves a 60-unit
            // margin on each side.
            dituOut.sizeDelta = new Vector2(w + 120, h + 120);
        }

        dituStatus = PrefsUtil.GetDituStatus(GameData.gameLevel);
        // Any status above 0 shows the button at full opacity; 0 dims it to 0.6 alpha.
        if (dituStatus>0)
        {
            dituBtnIcon.color = new Color(1,1,1,1);
        }
        else
        {
            dituBtnIcon.color = new Color(1, 1, 1, 0.6f);
        }

        dituBtnNum.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (tempTime>0)
        {
            tempTime -= Time.deltaTime;
            tempBetween -= Time.deltaTime;

            // The timer has run out, so it is clamped to 0 and the button goes back to the dimmed,
            // locked look.
            if (tempTime<=0)
            {
                tempTime = 0;
                dituBtnIcon.color = new Color(1, 1, 1, 0.6f);
                dituBtnNum.gameObject.SetActive(false);
            }
            else
            {
                if (tempBetween<=0)
                {
                    // The seconds are truncated: 58.7 seconds left shows "0:58".
                    dituBtnNum.text = "0:" + (int)tempTime;
                    tempBetween = 1.0f;
                }
            }
        }
    }

    public void OpenDitu()
    {
        // A zero width means Init found no data for this level, so there is nothing to show.
        if (w == 0)
        {
            return;
        }

        // Only status 0 is gated here; statuses 1 and 2 both open directly.
        if (dituStatus == 0)
        {
            // 没有永久解锁 看地图 购买按钮
            if (tempTime<=0)
            {
                LookAdTipManager.instance.OpenBuyDituMapTip();
            }
            else
            {
                TrueOpenDitu();
            }
        }
        else
        {
            // 正常开启
            TrueOpenDitu();
        }
    }

    public void ForEverBuyDitu()
    {
        dituBtnIcon.color = new Color(1, 1, 1, 1);
        PrefsUtil.LockedDituStatus(GameData.gameLevel);
        dituStatus = 1;
        TrueOpenDitu();
    }

    public void TempBuyDitu()
    {
        dituBtnIcon.color = new Color(1, 1, 1, 1);
        // Starts a 60-second window. Update shows "0:59" after about one second and relocks at
        // zero, while OpenDitu lets the panel open as long as tempTime is above 0.
        tempTime = 60;
        dituBtnNum.text = "1:00";
        dituBtnNum.gameObject.SetActive(true);
        TrueOpenDitu();
    }

    private void TrueOpenDitu()
    {
        // Icons and the player marker are refreshed on every open, because their world positions
        // can change while the panel is closed.
        ShowBuildThings();
        stayPoint.anchoredPosition = V3ToV2(PeoplePlayer.instance.transform.position);
        dituMengban.SetActive(true);
        dituBiankuang.SetActive(true);
        PeoplePlayer.instance.peopleSound.PlayOpenDitu();
    }

    public void CloseDitu()
    {
        dituMengban.SetActive(false);
        dituBiankuang.SetActive(false);
    }

    private void ShowBuildThings()
    {
        // Everything is hidden first, so cached icons whose key is no longer in MapManager stay
        // hidden. The second loop reshows only current entries.
        foreach (KeyValuePair<string,RectTransform> keyValuePair in dituIcons)
        {
            keyValuePair.Value.gameObject.SetActive(false);
        }

        foreach (KeyValuePair<string, ItemShowIcon> keyValuePair in MapManager.instance.icons)
        {
            if (!dituIcons.ContainsKey(keyValuePair.Key))
            {
                // 创建新的icon
                Sprite sp = keyValuePair.Value.GetIconSprite();
                // Entries without a sprite are not cached, so they are tried again on the next
                // open.
                if (sp!=null)
                {
                    GameObject go = PrefabUtil.ProducePrefab("Prefab/UI/DituBuildIcon");
                    go.transform.SetParent(iconParent);
                    go.transform.localScale = new Vector3(1, 1, 1);

                    go.GetComponent<Image>().sprite = sp;

                    dituIcons.Add(keyValuePair.Key, go.GetComponent<RectTransform>());
                    dituIcons[keyValuePair.Key].anchoredPosition = V3ToV2(keyValuePair.Value.myPosition);
                }
            }
            else
            {
                // 已经存在这个icon
                dituIcons[keyValuePair.Key].anchoredPosition = V3ToV2(keyValuePair.Value.myPosition);
                dituIcons[keyValuePair.Key].gameObject.SetActive(true);
            }
        }
    }

    private Vector2 V3ToV2(Vector3 pos)
    {
        float posX = pos.x;
        float posY = pos.z;

        // The centre of the world bounds maps to 0. For example, with left=-100, right=100 and
        // w=400, a world x of 50 gives (50-0)*400/200 = 100. The y value uses world z against
        // top/bottom and h in the same way.
        float x = (posX - (right + left) / 2) * w / (right - left);
        float y = (posY - (top + bottom) / 2) * h / (top - bottom);

        return new Vector2(x, y);
    }
}
