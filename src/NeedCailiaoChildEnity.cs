/*
 * Drives one required-material slot of a build panel. It sums how many of needWpType the player
 * holds and fills the slot's back image by the ratio held to needed. The slot dims when there are
 * too few. With ifTaskCount set it counts only the hand, polls every 0.5 s in Update, and skips
 * redraws when that count has not changed. Otherwise it also adds the count stored at the player's
 * last camp, lastMyYingdi.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NeedCailiaoChildEnity: MonoBehaviour{

    public Wuping needWpType;
    public int needWpNum;
    public Image iconBackShadow;
    public Image iconShadowImage;
    public bool ifTaskCount = false;

    /// <summary>
    /// Starts at -1 so the first task-mode check always redraws for any count of 0 or more.
    /// </summary>
    private int lastCount = -1;
    private float taskCheckTime = 0.5f;

    protected void Awake(){
        CheckVisiable();
    }

    protected void Update(){
        if(ifTaskCount){
            taskCheckTime -= Time.deltaTime;
            if(taskCheckTime <= 0){
                CheckVisiable();

                taskCheckTime = 0.5f;
            }
        }
    }

    /// <summary>
    /// Always includes the camp count, even in task mode, where CheckVisiable leaves it out. The
    /// dimmed look and this answer can therefore differ.
    /// </summary>
    public bool ifEnough(){
        int total = HandWupingManager.instance.GetHandThingNum(needWpType);
        if(!ReferenceEquals(PeoplePlayer.instance.lastMyYingdi,null)){
            total += PeoplePlayer.instance.lastMyYingdi.GetNumByWuping(needWpType);
        }

        if(total < needWpNum){
            return false;
        }

        return true;
    }

    public bool CheckVisibleBySingle(Wuping wp){
        if(!needWpType.Equals(wp)){
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only checks whether the dictionary has this slot's item as a key; the amounts in it are
    /// ignored.
    /// </summary>
    public bool CheckVisibleByCailiao(Dictionary<Wuping,int> cailiao){
        if(!cailiao.ContainsKey(needWpType)){
            return false;
        }

        return true;
    }

    public void CheckVisiable(){
        if(!isActiveAndEnabled){
            return;
        }

        int total = HandWupingManager.instance.GetHandThingNum(needWpType);
        if(!ifTaskCount){
            if(!ReferenceEquals(PeoplePlayer.instance.lastMyYingdi,null)){
                total += PeoplePlayer.instance.lastMyYingdi.GetNumByWuping(needWpType);
            }
        }else{
            if(lastCount == total){
                return;
            }

            lastCount = total;
        }

        iconShadowImage.sprite = BuildUtil.GetWupingSprite(needWpType);

        float fill = 1;
        // Example: 3 held of 5 needed gives fill 0.6 at alpha 0.62. Because total < needWpNum is
        // false when needWpNum is 0, that case shows full and never divides by zero.
        if(total < needWpNum){
            fill = (float)total / (float)needWpNum;

            iconShadowImage.color = new Color(1,1,1,0.62f);
        }else{
            iconShadowImage.color = new Color(1,1,1,1);
        }

        iconBackShadow.fillAmount = fill;
    }
}
