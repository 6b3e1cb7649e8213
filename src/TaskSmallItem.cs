/*
 * A compact task card with the same fields as the large card but no rewards, buttons or intro
 * text. SetActive draws the sprites, the "current / total" text and the optional weather icon. It
 * sets the back to alpha 0.6 while the task is in progress and 0.85 once done, and chooses a width
 * of 120 or 95 while keeping the height. SetNum can only move the card to the completed look,
 * never back.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskSmallItem:MonoBehaviour{

    public RectTransform backRect;
    public Image actionImage;
    public Image wpImage;
    public Text numText;
    public Image weatherImage;
    public Image backImage;

    private float bigWidth = 120;
    private float smallWidth = 95;

    public void SetActive(Sprite action,Sprite wp,Sprite weather,TaskParam param,bool ifBigWidth){
        actionImage.sprite = action;
        wpImage.sprite = wp;
        numText.text = param.currentNum + " / " + param.totalNum;
        if(param.currentNum < param.totalNum){
            numText.color = new Color(1,1,1);
            backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.6f);
        }else{
            numText.color = new Color(0,1,0);
            backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.85f);
        }

        if(!ReferenceEquals(weather,null)){
            weatherImage.sprite = weather;
            weatherImage.enabled = true;
        }else{
            weatherImage.enabled = false;
        }

        if(ifBigWidth){
            // Only the width changes; the current height from sizeDelta.y is kept.
            backRect.sizeDelta = new Vector2(bigWidth,backRect.sizeDelta.y);
        }else{
            backRect.sizeDelta = new Vector2(smallWidth,backRect.sizeDelta.y);
        }

        gameObject.SetActive(true);
    }

    public void SetNum(TaskParam param){
        if(gameObject.activeSelf){
            numText.text = param.currentNum + " / " + param.totalNum;

            if(param.currentNum >= param.totalNum){
                numText.color = new Color(0,1,0);

                backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.85f);
            }
        }
    }

    public void SetHidden(){
        gameObject.SetActive(false);
    }

    public void ShowPointTip(){
        PointTipNewManager.instance.GiveThePointTip(GetComponent<RectTransform>(),PointTipTime.LittleTime);
    }
}
