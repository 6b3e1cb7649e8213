/*
 * Shows a stamina bar as a fixed-height rectangle whose width is proportional to current over
 * total, up to 80 units, plus a "current / total" text with both values truncated to int. Values
 * above total are clamped, so the bar never exceeds full width.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiliNumShow : MonoBehaviour
{
    private float initWidth = 80;
    private float initHeight = 14;

    private bool warning = false;

    public Text showNum;
    public RectTransform rect;
    public Image rectImage;

    private bool toDown = true;

    public void ShowTinengNum(float myTineng,float total){
        // Zero or empty values show an empty bar.
        if(myTineng <= 0 || total <= 0){
            showNum.text = "0 / " + (int)total;
            rect.sizeDelta = new Vector2(0,initHeight);
        }else{
            if(myTineng > total){
                myTineng = total;
            }

            showNum.text = (int)myTineng + " / " + (int)total;

            // Example: 30 of 120 gives a width of 30 × 80 / 120 = 20 and the text "30 / 120".
            float width = myTineng * initWidth / total;
            rect.sizeDelta = new Vector2(width,initHeight);
        }
    }
}
