/*
 * Animates one icon that appears at the player's mouse point on screen, then glides toward a UI
 * target while fading in and out over one second. ShowIconFollow handles tool and weapon types,
 * aiming at toolDefaultRect for three of them and at toolUseRect for the rest.
 * ShowIconPackageFollow shows an item sprite that flies to packageRect. FixedUpdate runs the fade
 * and the movement while showTime is positive, then calls Reset to hide the icon. A new call
 * restarts the animation from the mouse point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ToonyColorsPro.Demo;

public class LookImageFollowManager : MonoBehaviour
{
    public static LookImageFollowManager instance;

    /// <summary>
    /// Static sprite cache keyed by type and shared across instances; only types that have a load
    /// branch are ever stored.
    /// </summary>
    private static Dictionary<ImageFollowType, Sprite> typeDict = new Dictionary<ImageFollowType, Sprite>();

    public RectTransform toolUseRect;

    public RectTransform toolDefaultRect;

    public RectTransform packageRect;

    public Image icon;

    private Transform mouseTran;

    public RectTransform rect;

    private float showTime;

    /// <summary>
    /// Target flags. FixedUpdate checks toPackage first, so it wins even when toToolDefault is
    /// still set from an earlier call.
    /// </summary>
    private bool toToolDefault;
    private bool toPackage;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        mouseTran = PeoplePlayer.instance.GetMousePoint();
    }

    void FixedUpdate()
    {
        if (showTime > 0)
        {
            showTime -= Time.deltaTime;
            // Fades in at 5 per second, taking 0.2 s from zero, and fades out over the last 0.2 s
            // at the same rate.
            if (showTime > 0.2f)
            {
                if(icon.color.a < 1)
                { 
                  icon.color = new Color(1,1,1,icon.color.a + Time.deltaTime*5);
                }
            }
            else
            {
                icon.color = new Color(1,1,1,icon.color.a - Time.deltaTime*5);
            }
            if (toPackage)
            {
                // Lerp with a factor of deltaTime*3 closes a fixed share of the remaining distance
                // each step. With a 0.02 s step that is 6%, which leaves about 5% of the gap after
                // one second, so the icon eases toward the target rather than landing exactly on
                // it.
                rect.position = Vector3.Lerp(rect.position, packageRect.position, Time.deltaTime * 3);
            }
            else if (toToolDefault)
            {
                rect.position = Vector3.Lerp(rect.position, toolDefaultRect.position, Time.deltaTime*3);
            }
            else
            {
                rect.position = Vector3.Lerp(rect.position, toolUseRect.position, Time.deltaTime * 3);
            }
            if (showTime <= 0)
            {
                Reset();
            }
        }
    }

    public void ShowIconFollow(ImageFollowType followType)
    {        
        // Clears toPackage so that an earlier package flight cannot override the tool target.
        toPackage = false;
        toToolDefault = IfToToolDefault(followType);
        icon.sprite = GetIconSprite(followType);
        icon.color = new Color(1,1,1,0);
        rect.sizeDelta = GetSize(followType);
        rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);
        rect.gameObject.SetActive(true);
        showTime = 1.0f;
    }

    public void ShowIconPackageFollow(Wuping wp)
    { 
        // toToolDefault is left as it is, since toPackage takes precedence.
        toPackage = true;
        icon.sprite = BuildUtil.GetWupingSprite(wp);
        icon.color = new Color(1,1,1,0);
        rect.sizeDelta = new Vector3(30, 30);
        rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);
        rect.gameObject.SetActive(true);
        showTime = 1.0f;
    }


    private bool IfToToolDefault(ImageFollowType type)
    {
        if (ImageFollowType.StoneAx.Equals(type) || ImageFollowType.StoneKnife.Equals(type) || ImageFollowType.Wadiqi.Equals(type))
        {
            return true;
        }
        return false;
    }

    private void Reset()
    {
        showTime = 0;
        rect.gameObject.SetActive(false);
    }

    /// <summary>
    /// HardStone is drawn at half size, 15 by 15; every other type is 30 by 30.
    /// </summary>
    private Vector2 GetSize(ImageFollowType type)
    {
        if(ImageFollowType.HardStone.Equals(type))
        {
            return new Vector2(15, 15);
        }
        return new Vector2(30, 30);
    }

    private Sprite GetIconSprite(ImageFollowType type)
    {
        // A cache hit skips Resources.Load entirely.
        if(typeDict.ContainsKey(type)){
            return typeDict[type];
        }
        if(ImageFollowType.StoneKnife.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/stoneKnifeIcon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if(ImageFollowType.StoneAx.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/stoneAxIcon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if(ImageFollowType.Gong.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/gongjianicon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if(ImageFollowType.Arrow.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/arrowIcon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if(ImageFollowType.Zhucha.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/zuziicon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if (ImageFollowType.HardStone.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/ThrowStone", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if (ImageFollowType.Huoba.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/huobaIcon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if(ImageFollowType.Wadiqi.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/wadiqiIcon", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        else if (ImageFollowType.HighTool.Equals(type))
        {
            Sprite mysprite = Resources.Load("IconUI/hightool", typeof(Sprite)) as Sprite;
            typeDict.Add(type, mysprite);
            return mysprite;
        }
        // Types with no branch return null and are not cached, so they go through the whole chain
        // on every call.
        return null;
    }
}
