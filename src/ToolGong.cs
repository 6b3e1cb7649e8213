/*
 * Holds an arrow count for this slot, shown as a number and as an arrow icon that is visible only
 * while the count is above 0. Both enable paths dim the slot to alpha 0.4, so IfGongHand returns
 * false until SetColorAlpha(1) is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolGong : MonoBehaviour {

	public Image arrowObj;
    public Image image;
    public Image[] otherImages;
    public Text numText;
    public int num;

    public void SetToolGongEnable(){
        num = 0;
        SetColorAlpha(0.4f);
        numText.text = num+string.Empty;
        gameObject.SetActive(true);
	 	CheckArrowShow();
    }

    /// <summary>
    /// savenum is taken as is, with no upper limit; a count above 5 makes AddArrow refuse until
    /// enough arrows are cut.
    /// </summary>
    public void SetSaveDataEnable(int savenum){
        num = savenum;
        SetColorAlpha(0.4f);
        numText.text = num+string.Empty;
        gameObject.SetActive(true);
	 	CheckArrowShow();
    }

    /// <summary>
    /// Fades every part of the slot together; IfGongHand tests only the main image's alpha.
    /// </summary>
    public void SetColorAlpha(float alpha){
        image.color = new Color(1, 1, 1, alpha);
        numText.color = new Color(numText.color.r,numText.color.g,numText.color.b,alpha);
		arrowObj.color = new Color(1, 1, 1, alpha);
        for(int i =  0;i < otherImages.Length;i++){
            otherImages[i].color = new Color(otherImages[i].color.r, otherImages[i].color.g, otherImages[i].color.b, alpha);
        }
    }

    //return if it's success or not
    public bool AddArrow(){
        // The count is capped at 5: from 4, one call reaches 5, and the next returns false and
        // leaves the text alone.
        if(num >= 5){
            return false;
        }
        num ++;
        numText.text = num+string.Empty;
		CheckArrowShow();
		return true;
    }
    public void CutArrow(){
        if(num <= 0){
            return;
        }
        num--;
        numText.text = num+string.Empty;
		CheckArrowShow();
    }

    public int GetArrowNum(){
        return num;
    }

    public bool IfGongHand(){
        if(gameObject.activeSelf){
            // Exact comparison: only an alpha set to exactly 1 passes, so 0.99 returns false.
            if(image.color.a ==1){
                return true;
            }
        }
        return false;
    }

    public void CheckArrowShow(){
        if(num>0){
            arrowObj.gameObject.SetActive(true);
        }else{
            arrowObj.gameObject.SetActive(false);
        }
        
    }

	
}
