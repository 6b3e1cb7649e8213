/*
 * Runs one chest object in the world. BeShow places and scales it and chooses its state: a stored
 * status of 0 means unopened, and any other value means opened. OnTriggerEnter and OnTriggerExit
 * show the open buttons while the player is nearby, but only while the chest is still closed.
 * OpenBaoxiang hands the chest to BaoxiangManager. OpenBaoxiangAfter switches the chest to its
 * opened look and records the change with PlaceManager under the nameTag set in BeShow, so BeShow
 * must run first.
 */
using UnityEngine;

public class BaoxiangWupi : BaseWupi
{
    public GameObject notOpenObj;
    public GameObject openObj;
    
    protected void OnTriggerEnter(Collider collider){
        if(Tags.Player.Equals(collider.tag)){
            // Buttons appear only while the closed model is active, so an opened chest offers no
            // button.
            if(notOpenObj.activeSelf){
                buttons.SetActive(true);
            }
        }
    }

    protected void OnTriggerExit(Collider collider){
        if(Tags.Player.Equals(collider.tag)){
            // The buttons are hidden on exit whatever the chest state, so they never stay up after
            // the player leaves.
            buttons.SetActive(false);
        }
    }

    public void OpenBaoxiang(){
        BaoxiangManager.instance.OpenBaoxiang(this);
    }

    public void OpenBaoxiangAfter(){
        openObj.SetActive(true);
        notOpenObj.SetActive(false);
        buttons.SetActive(false);
        
        // The 1 passed here is a non-zero status, which BeShow treats as already opened.
        PlaceManager.instance.AddChangeObj(nameTag,1,wpType);
    }

    public override void BeShow(Vector3 pos, float scal, string tag, int status,bool isFirstBuild)
    {
        nameTag = tag;

        transform.position = pos;
        if(scal > 0){
            transform.localScale = new Vector3(scal,scal,scal);

            if(buttons != null){
                buttons.transform.localScale = new Vector3(1,1,1);
            }
        }else if(scal < 0){
            transform.localScale = new Vector3(scal,-scal,-scal);

            if(buttons != null){
                buttons.transform.localScale = new Vector3(-1,1,1);
            }
        }else{
            // A scal of 0 falls back to unit scale and leaves the buttons' scale as it was.
            transform.localScale = new Vector3(1,1,1);
        }

        if(status == 0){//表示未打开
            // Random.Range on ints excludes the upper bound, so values 86 to 99 pass. That is 14
            // of 100, a 14% chance that an unopened chest appears; otherwise it is hidden.
            if(UnityEngine.Random.Range(0,100) > 85){
                notOpenObj.SetActive(true);
                openObj.SetActive(false);
                gameObject.SetActive(true);
            }else{
                BeHidden();
            }
        }else{
            notOpenObj.SetActive(false);
            openObj.SetActive(true);
            gameObject.SetActive(true);
        }

        isShow = true;
    }
}
