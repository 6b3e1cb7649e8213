/*
 * Shows a short-lived popup for an item. It has a type icon, the item icon, a count, and an
 * optional alarm icon. SetEnable sets every alpha to 0 and starts the timer. FixedUpdate fades the
 * parts in at 4 alpha per second, so they take 0.25 s from 0 to 1. During the last 0.25 s it fades
 * them out at the same rate and then hides the object. For example, a time of 2 fades in, holds
 * for about 1.5 s, and fades out. LookAd opens a tip about where the current item can be found.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TalkShowWupingItem : MonoBehaviour
{
    private bool enable = false;
    
    public Image typeIcon;
    public Image icon;
    public Text numText;
    public Image loseAlarmIcon;

    private float showTime = 0f;
    private int currentType = 0;
    private Wuping currentWp;

    protected void FixedUpdate(){
        if(showTime > 0){
            showTime -= Time.deltaTime;

            if(showTime > 0.25f){
                if(typeIcon.color.a < 1){
                    typeIcon.color = new Color(typeIcon.color.r,typeIcon.color.g,typeIcon.color.b,typeIcon.color.a + Time.deltaTime * 4f);
                }

                if(icon.color.a < 1){
                    icon.color = new Color(icon.color.r,icon.color.g,icon.color.b,icon.color.a + Time.deltaTime * 4f);
                }

                if(numText.color.a < 1){
                    numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,numText.color.a + Time.deltaTime * 4f);
                }

                // Types of 2 or more can show the alarm icon, so they fade it too.
                if(currentType >= 2){
                    if(loseAlarmIcon.color.a < 1){
                        loseAlarmIcon.color = new Color(loseAlarmIcon.color.r,loseAlarmIcon.color.g,loseAlarmIcon.color.b,loseAlarmIcon.color.a + Time.deltaTime * 4f);
                    }
                }
            }else{
                // Alpha is lowered with no floor check, because the object is hidden as soon as
                // the timer runs out.
                typeIcon.color = new Color(typeIcon.color.r,typeIcon.color.g,typeIcon.color.b,typeIcon.color.a - Time.deltaTime * 4f);
                icon.color = new Color(icon.color.r,icon.color.g,icon.color.b,icon.color.a - Time.deltaTime * 4f);
                numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,numText.color.a - Time.deltaTime * 4f);

                if(currentType >= 2){
                    loseAlarmIcon.color = new Color(loseAlarmIcon.color.r,loseAlarmIcon.color.g,loseAlarmIcon.color.b,loseAlarmIcon.color.a - Time.deltaTime * 4f);
                }
            }

            if(showTime <= 0){
                SetDisable();
            }
        }
    }

    public void SetEnable(Wuping wp,int num,int type,float time,Sprite sp){
        typeIcon.sprite = sp;
        currentType = type;
        currentWp = wp;

        showTime = time;

        icon.sprite = BuildUtil.GetWupingSprite(wp);
        // Adding string.Empty turns the count into its text.
        numText.text = num + string.Empty;

        typeIcon.color = new Color(typeIcon.color.r,typeIcon.color.g,typeIcon.color.b,0);
        icon.color = new Color(icon.color.r,icon.color.g,icon.color.b,0);
        numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,0);

        // The alarm's parent object is shown only if the type is 2 or more, the item is in
        // PlaceConstants.couldFindWuping, the game level is above 0, and the current place's list
        // of findable items contains it. Every other case hides it.
        if(type >= 2 && PlaceConstants.couldFindWuping.ContainsKey(wp)){//是搜索到的物品
            if(GameData.gameLevel > 0){
                if(PlaceManager.instance.placeData.ListCouldFindWupings().Contains(wp)){
                    // The alarm alpha is reset only when it will be shown, so it fades in with the
                    // rest.
                    loseAlarmIcon.color = new Color(loseAlarmIcon.color.r,loseAlarmIcon.color.g,loseAlarmIcon.color.b,0);
                    loseAlarmIcon.transform.parent.gameObject.SetActive(true);
                }else{
                    loseAlarmIcon.transform.parent.gameObject.SetActive(false);
                }
            }else{
                loseAlarmIcon.transform.parent.gameObject.SetActive(false);
            }
        }else{
            loseAlarmIcon.transform.parent.gameObject.SetActive(false);
        }

        gameObject.SetActive(true);

        enable = true;
    }

    public void SetDisable(){
        if(!enabled){
            return;
        }

        gameObject.SetActive(false);
        enable = false;
    }

    public void LookAd(){
        LookAdTipManager.instance.OpenWupingWhereTip(currentWp);
    }
}
