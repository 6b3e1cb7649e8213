/*
 * Wear bar like the other default tools, but it asks BuildManager to recount material icons when
 * the knife starts fresh and when it breaks. Ordinary cuts and restoring from a save do not
 * trigger a recount.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolDefaultStoneKnife : MonoBehaviour {

    public Image loadImage;
    public int num;
    private int numMax = 100;

    //send info to buildManager
    public void SetStoneEnable(){
        num = numMax;
        SetWidth(num);
        gameObject.SetActive(true);
        BuildManager.instance.ReCountCailiaoIconsByKnife();
    }

    public void SetSaveDataEnable(int savenum){
        if(savenum >0 ){
            num = savenum;
            SetWidth(num);
            gameObject.SetActive(true);
        }
    }

    //send info to buildManager
    public void CutStone(int cutnum){
        num-=cutnum;
        if(num <= 0){
            gameObject.SetActive(false);
            BuildManager.instance.ReCountCailiaoIconsByKnife();
            return;
        }
        SetWidth(num);
    }

    private void SetWidth(int wear){
        // Wear 100 gives width 25; below wear 20, the width stays at 5.
        float width = wear / 4f;
        if(width < 5){
            width = 5;
        }
        loadImage.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 4f);
    }
}
