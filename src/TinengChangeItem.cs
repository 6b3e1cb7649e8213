/*
 * A floating label that shows a stat change. SetEnable places it, gives a positive amount green
 * "+n" text and any other amount red text, and starts a 1 s timer. Each frame Update moves it up
 * 65 units per second. It fades in while more than 0.75 s remain, fades out during the last 0.25
 * s, and hides itself at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TinengChangeItem : MonoBehaviour
{
    public Image icon;
    public Text numText;
    public RectTransform rect;

    private float time = 0;

    protected void Update(){
        if(time > 0){
            time -= Time.deltaTime;

            if(time > 0.75f){
                // Fade-in stops once alpha reaches 0.9, so the label never becomes fully opaque.
                if(icon.color.a < 0.9f){
                    icon.color = new Color(1,1,1,icon.color.a + Time.deltaTime * 4);
                    numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,numText.color.a + Time.deltaTime * 4);
                }
            }

            if(time < 0.25f){
                if(icon.color.a > 0){
                    icon.color = new Color(1,1,1,icon.color.a - Time.deltaTime * 4);
                    numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,numText.color.a - Time.deltaTime * 4);
                }
            }

            // This moves the world-space position, so the rise happens in the same space as the
            // pos given to SetEnable.
            rect.position += new Vector3(0,65 * Time.deltaTime,0);

            if(time <= 0){
                SetDisable();
            }
        }
    }

    private void SetDisable(){
        time = 0;
        gameObject.SetActive(false);
    }

    public void SetEnable(Sprite sprite,float amount,Vector3 pos){
        icon.sprite = sprite;
        icon.color = new Color(1,1,1,0);

        // An amount of 0 takes the else branch and shows a red "0". The cast truncates, so 3.7
        // shows as "+3".
        if(amount > 0){
            numText.text = "+" + (int)amount;
            numText.color = new Color(0,1,0,0);
        }else{
            numText.text = string.Empty + (int)amount;
            numText.color = new Color(1,0,0,0);
        }

        rect.position = pos;

        time = 1;

        gameObject.SetActive(true);
    }
}
