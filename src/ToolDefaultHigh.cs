/*
 * Shows a tool's wear as a bar. Full wear is 100, each cut lowers it, and the slot hides once wear
 * reaches 0 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolDefaultHigh : MonoBehaviour {

    public Image loadImage;
    public int num;
    private int numMax = 100;

    public void SetStoneEnable(){
        num = numMax;
        SetWidth(num);
        gameObject.SetActive(true);
    }

    public void SetSaveDataEnable(int savenum){
        if(savenum >0 ){
            num = savenum;
            SetWidth(num);
            gameObject.SetActive(true);
        }
    }
    public void CutStone(int cutnum){
        num-=cutnum;
        if(num <= 0){
            gameObject.SetActive(false);
            return;
        }
        SetWidth(num);
    }

    private void SetWidth(int wear){
        // Width is wear / 4 with a floor of 5: 100 gives 25, while 12 gives 3 and is raised to 5.
        float width = wear / 4f;
        if(width < 5){
            width = 5;
        }
        loadImage.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 4f);
    }
}
