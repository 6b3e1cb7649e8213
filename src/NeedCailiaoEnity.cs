/*
 * Shows a build recipe's requirements and whether they are met. It is built from child material
 * slots plus an optional knife or fire requirement. CheckVisibleBySingle and CheckVisibleByCailiao
 * are filters: they redraw only when some child uses a changed item. CheckVisible refreshes every
 * child and then sets all images to alpha 0.95 when everything is met, or 0.75 when it is not.
 * CheckVisibleByKnife redraws only panels that need a tool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class NeedCailiaoEnity : MonoBehaviour
{
    private Color knifeDisableColor = new Color(0.59f,0.6f,0.38f,1f);
    private Color knifeEnableColor = new Color(0.97f,1f,0.65f,1f);

    public NeedCailiaoChildEnity[] cailiaos;
    public Image[] images;

    public bool needKnife;
    public bool needFire;
    public Image knifeBackImage;
    public Image knifeIconImage;

    public int buildId;

    public void CheckVisibleBySingle(Wuping wp){
        if(!isActiveAndEnabled){
            return;
        }
        
        bool found = false;
        // The loop does not stop at the first match. The child checks have no side effects, so
        // this only costs time.
        for(int i = 0;i < cailiaos.Length;i++){
            if(cailiaos[i].CheckVisibleBySingle(wp)){
                found = true;
            }
        }

        if(found){
            CheckVisible();
        }
    }

    public void CheckVisibleByCailiao(Dictionary<Wuping,int> cailiao){
        if(!isActiveAndEnabled){
            return;
        }

        bool found = false;
        for(int i = 0;i < cailiaos.Length;i++){
            if(cailiaos[i].CheckVisibleByCailiao(cailiao)){
                found = true;
            }
        }

        if(found){
            CheckVisible();
        }
    }

    /// <summary>
    /// A knife requirement takes precedence over a fire requirement. If neither is needed, the
    /// result is true and the indicator is left untouched.
    /// </summary>
    public bool CheckKnifeVisible(){
        if(needKnife){
            if(ToolDefaultManager.instance.knife.gameObject.activeSelf){
                ShowKnifeEnable();

                return true;
            }else{
                ShowKnifeDisable();

                return false;
            }
        }else if(needFire){
            // Fire counts as available whenever the player has a recorded last fire, lastMyFire.
            if(!ReferenceEquals(PeoplePlayer.instance.lastMyFire,null)){
                ShowKnifeEnable();

                return true;
            }else{
                ShowKnifeDisable();

                return false;
            }
        }

        return true;
    }

    private void ShowKnifeEnable(){
        // The tint is skipped unless both indicator images are assigned, so panels without a knife
        // indicator can still report the requirement.
        if(!ReferenceEquals(knifeBackImage,null) && !ReferenceEquals(knifeIconImage,null)){
            knifeBackImage.color = knifeEnableColor;
            knifeIconImage.color = new Color(1,1,1,1);
        }
    }

    private void ShowKnifeDisable(){
        if(!ReferenceEquals(knifeBackImage,null) && !ReferenceEquals(knifeIconImage,null)){
            knifeBackImage.color = knifeDisableColor;
            knifeIconImage.color = new Color(1,1,1,0.56f);
        }
    }

    public void CheckVisible(){
        if(!isActiveAndEnabled){
            return;
        }

        bool enough = true;
        // With no material slots, enough stays true and only the tool check decides.
        for(int i = 0;i < cailiaos.Length;i++){
            cailiaos[i].CheckVisiable();
            if(!cailiaos[i].ifEnough()){
                enough = false;
            }
        }

        bool knifeEnough = CheckKnifeVisible();
        for(int i = 0;i < images.Length;i++){
            if(enough && knifeEnough == true){
                images[i].color = new Color(1,1,1,0.95f);
            }else{
                images[i].color = new Color(1,1,1,0.75f);
            }
        }
    }

    public void CheckVisibleByKnife(){
        if(!needKnife && !needFire){
            return;
        }

        CheckVisible();
    }
}
