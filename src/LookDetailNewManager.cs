/*
 * Pops up a panel that tracks the player's mouse point on screen and lists items with counts,
 * tagged as gained (type 0), spent (type 1) or still needed (type 2). The public entry points
 * choose the type and lifetime. CommShowWuping lays out the rows and starts showTime. FixedUpdate
 * keeps the panel on the mouse point, fades the backgrounds in and then out, and hides them with
 * Reset when time runs out. Gains also schedule, after two seconds, a flying icon through
 * LookImageFollowManager and a pickup sound through HandWupingManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using ToonyColorsPro.Demo;


public class LookDetailNewManager : MonoBehaviour
{
    public static LookDetailNewManager instance;

    /// <summary>
    /// Static cache of row sprites by type, shared by all instances, so each type is loaded from
    /// Resources only once.
    /// </summary>
    private static Dictionary<int, Sprite> typeDict = new Dictionary<int, Sprite>();

    public TalkShowWupingItem[] talkWupingItems;

    public Image[] backImages;

    public RectTransform heightImage;

    private float showTime;

     private RectTransform rect;

     private Transform mouseTran;

     /// <summary>
     /// Popup lifetimes in seconds: gains 2, needs 5, costs 3.
     /// </summary>
     private float constantCaijiTime = 2.0f;
     private float constantNeedTime = 5;
     private float constantCostTime = 3;

     void Awake()
     {
         if (instance == null)
         {
             instance = this;
         }
         rect = GetComponent<RectTransform>();
     }

     void Start()
     {
         // The mouse point is fetched in Start, which Unity runs after every Awake, so FixedUpdate
         // and CommShowWuping have a transform to project.
         mouseTran = PeoplePlayer.instance.GetMousePoint();
     }


     void FixedUpdate()
     {
         if (showTime > 0)
         {
             rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);

             showTime -= Time.deltaTime;
             // Alpha rises 4 per second while more than 0.25 s remain, so it goes from zero to
             // full in 0.25 s. It then falls 4 per second, so a fully opaque background reaches
             // zero just as showTime does.
             if (showTime > 0.25f)
             {
                 for (int i = 0; i < backImages.Length; i++)
                 {
                     if (backImages[i].color.a < 1)
                     { 
                         backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g, backImages[i].color.b, backImages[i].color.a + Time.deltaTime*4);
                     }
                 }
             }
             else
             {
                 for (int i = 0; i < backImages.Length; i++)
                 {
                     backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g, backImages[i].color.b, backImages[i].color.a - Time.deltaTime*4);
                 }
             }
             if (showTime <= 0)
             {
                 Reset();
             }
         }
     }

     public void CostWuping(Dictionary<Wuping, int> wps)
     {
         CommShowWuping(wps, 1, constantCostTime);
     }

     public void NeedWuping(Dictionary<Wuping, int> wps)
     {
         CommShowWuping(wps, 2, constantNeedTime);
     }

     public void GetOneWuping(Wuping wp, int num)
     {
         Dictionary<Wuping, int> oneWuping = new Dictionary<Wuping, int>();
         oneWuping.Add(wp, num);
         CommShowWuping(oneWuping, 0, constantCaijiTime);
         // Both coroutines wait two seconds, which matches the gain popup's lifetime, before the
         // icon flies to the package and the sound plays.
         StartCoroutine(ShowIconFollow(wp));
         StartCoroutine(PlayPickUpSound(wp));
     }

     IEnumerator ShowIconFollow(Wuping wp)
     {
         yield return new WaitForSeconds(constantCaijiTime);
         LookImageFollowManager.instance.ShowIconPackageFollow(wp);
     }

     public void GetSomeWuping(Dictionary<Wuping, int> wps)
     {
         CommShowWuping(wps, 0, constantCaijiTime);
         foreach (KeyValuePair<Wuping, int> kv in wps)
         {
             StartCoroutine(ShowIconFollow(kv.Key));
             StartCoroutine(PlayPickUpSound(kv.Key));
             // The break limits the follow icon and the sound to the first entry in enumeration
             // order; the panel still lists every entry.
             break;
         }
     }

     IEnumerator PlayPickUpSound(Wuping wp)
     {
         yield return new WaitForSeconds(2.0f);
         HandWupingManager.instance.PlayAddThingSound(wp);
     }

     private void CommShowWuping(Dictionary<Wuping,int> wps, int type, float time)
     {
         // An empty dictionary leaves any current popup untouched.
         if (wps.Count < 1)
         {
             return;
         }
         rect.position = Camera.main.WorldToScreenPoint(mouseTran.position);

         // A new call restarts the timer and resets alpha to 0, replacing any popup still on
         // screen.
         showTime = time;
         float backHeight = GetBackImageHeight(wps.Count);
         heightImage.sizeDelta = new Vector2(heightImage.sizeDelta.x, backHeight);

         for (int i = 0; i < backImages.Length; i++)
         {
             backImages[i].color = new Color(backImages[i].color.r, backImages[i].color.g, backImages[i].color.b, 0);
             backImages[i].gameObject.SetActive(true);
         }

         int index = 0;
         foreach (KeyValuePair<Wuping, int> kv in wps)
         {
             // Entries beyond the available rows are dropped; the unused rows are disabled below.
             if (index < talkWupingItems.Length)
             {
                 talkWupingItems[index].SetEnable(kv.Key, kv.Value, type, showTime, GetTypeSprite(type));
                 index++;
             }
         }
         for (int i = index; i < talkWupingItems.Length; i++)
         {
             talkWupingItems[i].SetDisable();
         }
     }

    /// <summary>
    /// Height grows by 32.5 per row from 40 for one row and is capped at 137.5 for four or more.
    /// Zero would also give 137.5, but CommShowWuping never passes it.
    /// </summary>
    private float GetBackImageHeight(int num)
     {
         if (num == 1)
         {
             return 40;
         }
         else if (num == 2)
         {
             return 72.5f;
         }
         else if(num == 3)
         {
             return 105;
         }
         else
         {
             return 137.5f;
         }
     }

    private void Reset()
     {
         showTime = 0;
         for (int i = 0; i < backImages.Length; i++)
         {
             backImages[i].gameObject.SetActive(false);
         }
     }

    /// <summary>
    /// Types 2 and 1 have their own icons. Any other type, including 0, uses the third icon, which
    /// is cached under its own key.
    /// </summary>
    private Sprite GetTypeSprite(int type)
     {
         if (typeDict.ContainsKey(type))
         {
             return typeDict[type];
         }
         if (type == 2)
         {
             Sprite mysprite = Resources.Load("IconUI/warnIcon", typeof(Sprite)) as Sprite;
             typeDict.Add(type, mysprite);
             return mysprite;
         }
         else if (type == 1)
         {
             Sprite mysprite = Resources.Load("IconUI/jianIcon", typeof(Sprite)) as Sprite;
             typeDict.Add(type, mysprite);
             return mysprite;
         }
         else
         {
             Sprite mysprite = Resources.Load("IconUI/jiaIcon", typeof(Sprite)) as Sprite;
             typeDict.Add(type, mysprite);
             return mysprite;
         }
     }
}
