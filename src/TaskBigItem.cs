/*
 * Fills and updates one large task card. SetActive writes the action and item sprites, the
 * progress text "current / total", the intro text, an optional weather icon, reward badges and
 * difficulty stars. It also switches the card between the in-progress and completed looks. The
 * home card, marked by isHomeIndex, never touches its wait-save text or its two buttons. SetNum
 * updates progress while the card is shown. When the task is complete it grants the rewards, may
 * autosave, and hides the food, water, stamina and health badges. ChangeTaskNow passes the stored
 * index to LookAdTipManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskBigItem:MonoBehaviour{

    public Image actionImage;
    public Image wpImage;
    public Text numText;
    public Text introText;
    public Image weatherImage;

    public GameObject goldObj;
    public GameObject shiwuObj;
    public GameObject waterObj;
    public GameObject tiliObj;
    public GameObject healthObj;

    public GameObject[] stars;

    public GameObject waitSaveBtn;
    public GameObject lookAdsBtn;

    public Image backImage;

    public Text waitSaveText;

    private int id;

    public bool isHomeIndex = false;//是否是起点节点

    public void SetActive(Sprite action,Sprite wp,Sprite weather,TaskParam param,int index){
        // Kept for ChangeTaskNow, which opens the change-task tip for this index.
        id = index;

        actionImage.sprite = action;
        wpImage.sprite = wp;
        numText.text = param.currentNum + " / " + param.totalNum;

        if(!isHomeIndex){
            waitSaveText.text = LangUtil.GetValue(LangKey.WaitSave);
        }

        // An in-progress card shows white text, the ads button and a back alpha of 0.5. A
        // completed card shows green text, the wait-save button and a back alpha of 0.75.
        if(param.currentNum < param.totalNum){
            numText.color = new Color(1,1,1);

            if(!isHomeIndex){
                waitSaveBtn.SetActive(false);
                lookAdsBtn.SetActive(true);
            }

            backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.5f);
        }else{
            numText.color = new Color(0,1,0);

            if(!isHomeIndex){
                waitSaveBtn.SetActive(true);
                lookAdsBtn.SetActive(false);
            }

            backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.75f);
        }

        introText.text = TaskUtil.GetTaskIntroduce(param);

        // ReferenceEquals tests for a null reference only, so a weather sprite that has been
        // destroyed but is still referenced would not take this branch.
        if(!ReferenceEquals(weather,null)){
            weatherImage.sprite = weather;
            weatherImage.enabled = true;
        }else{
            weatherImage.enabled = false;
        }

        // Badge texts are looked up with inactive ones included: cards are filled while the board is closed.
        if(param.addGoldRadish > 0){
            goldObj.SetActive(true);
            goldObj.GetComponentInChildren<Text>(true).text = "+" + param.addGoldRadish;
        }else{
            goldObj.SetActive(false);
        }

        if(param.addShiwu > 0){
            shiwuObj.SetActive(true);
            shiwuObj.GetComponentInChildren<Text>(true).text = "+" + param.addShiwu;
        }else{
            shiwuObj.SetActive(false);
        }

        if(param.addWater > 0){
            waterObj.SetActive(true);
            waterObj.GetComponentInChildren<Text>(true).text = "+" + param.addWater;
        }else{
            waterObj.SetActive(false);
        }

        if(param.addTili > 0){
            tiliObj.SetActive(true);
            tiliObj.GetComponentInChildren<Text>(true).text = "+" + param.addTili;
        }else{
            tiliObj.SetActive(false);
        }

        if(param.addHealth > 0){
            healthObj.SetActive(true);
            healthObj.GetComponentInChildren<Text>(true).text = "+" + param.addHealth;
        }else{
            healthObj.SetActive(false);
        }

        // Shows the first diff stars. For example, diff 3 with five stars shows three, and diff 0
        // or less shows none.
        for(int i = 0;i < stars.Length;i++){
            if(i < param.diff){
                stars[i].SetActive(true);
            }else{
                stars[i].SetActive(false);
            }
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Refreshes only the intro text; counts, badges and buttons are left as they are.
    /// </summary>
    public void ResetTextValue(TaskParam param){
        introText.text = TaskUtil.GetTaskIntroduce(param);
    }

    public void SetNum(TaskParam param){
        if(gameObject.activeSelf){
            numText.text = param.currentNum + " / " + param.totalNum;

            // Rewards are granted on every call made while the card is active and the task is
            // complete, not only on the first such call.
            if(param.currentNum >= param.totalNum){
                numText.color = new Color(0,1,0);
                if(!isHomeIndex){
                    waitSaveBtn.SetActive(true);
                    lookAdsBtn.SetActive(false);
                }

                backImage.color = new Color(backImage.color.r,backImage.color.g,backImage.color.b,0.75f);

                HealthManager.instance.AddShiwuEnergy(param.addShiwu,param.addWater,param.addHealth,0);

                if(PrefsUtil.GetAutoSaveFinishTask() > 0){
                    ExitManager.instance.AutoSaveGame(7);
                }

                if(param.addTili > 0){
                    // The stamina bonus is passed negated with id 2.
                    HealthManager.instance.CostTineng(2,-param.addTili,false);
                }

                // The gold badge is not hidden here, unlike the other four.
                shiwuObj.SetActive(false);
                waterObj.SetActive(false);
                tiliObj.SetActive(false);
                healthObj.SetActive(false);
            }
        }
    }

    public void SetHidden(){
        gameObject.SetActive(false);
    }

    public void ChangeTaskNow(){
        LookAdTipManager.instance.OpenChangeTaskTip(id);
    }

    public void ShowPointTip(){
        PointTipNewManager.instance.GiveThePointTip(GetComponent<RectTransform>(),PointTipTime.BitTime);
    }
}
