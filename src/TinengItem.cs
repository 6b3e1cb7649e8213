/*
 * Shows the cost of one stat next to its icon. It compares that cost with the player's current
 * value from HealthManager: the text is green and canBuild is true when the cost is affordable,
 * and red and false otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TinengItem:MonoBehaviour{

    public Image tinengImage;
    public Text tinengNum;
    public bool canBuild = true;

    //id : 0是食物，1是饮料，2是体力，3是健康
    public void SetTinengEnable(int id, float cost){
        tinengImage.sprite = BuildUtil.GetTinengSprite(id);
        // The cost is shown as the float's own text, so fractional costs keep their decimals.
        tinengNum.text = cost + string.Empty;

        // Each id compares with its own HealthManager value, and the cost may equal the value
        // exactly. An id outside 0 to 3 leaves the color and canBuild as they were before.
        if(id == 0){
            if(cost <= HealthManager.instance.myShiwuNum){
                tinengNum.color = new Color(0,1,0,1);
                canBuild = true;
            }else{
                tinengNum.color = new Color(1,0,0,1);
                canBuild = false;
            }
        }else if(id == 1){
            if(cost <= HealthManager.instance.myWaterNum){
                tinengNum.color = new Color(0,1,0,1);
                canBuild = true;
            }else{
                tinengNum.color = new Color(1,0,0,1);
                canBuild = false;
            }
        }else if(id == 2){
            if(cost <= HealthManager.instance.myTiliNum){
                tinengNum.color = new Color(0,1,0,1);
                canBuild = true;
            }else{
                tinengNum.color = new Color(1,0,0,1);
                canBuild = false;
            }
        }else if(id == 3){
            if(cost <= HealthManager.instance.myHealthNum){
                tinengNum.color = new Color(0,1,0,1);
                canBuild = true;
            }else{
                tinengNum.color = new Color(1,0,0,1);
                canBuild = false;
            }
        }

        gameObject.SetActive(true);
    }

    public void SetTinengDisable(){
        gameObject.SetActive(false);
    }
}
