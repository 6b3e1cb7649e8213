/*
 * Runs the player's per-frame sight and mouse handling. Each frame it first casts a ray from the
 * player up and toward negative z against the Tree layer, and calls Hidden on any TreeHidden it
 * hits. It then takes one of two exclusive paths. While the PeoplePlayer has moveDrop set and
 * willDoneAction at 0, mouse drags move the carried object over the floor. Otherwise a click on
 * the Button layer is dispatched by the button's GameObject name to a component on the button's
 * grandparent. The layer-name arrays filled in Awake feed LayerMask.GetMask for all four raycasts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBeHidden : MonoBehaviour
{
    /// <summary>
    /// Direction of the tree ray, with equal parts up and toward negative z; the cast reaches at
    /// most 50 units along it.
    /// </summary>
    private Vector3 rayForward = new Vector3(0,10,-10);
    private RaycastHit hit; 
    private RaycastHit hitBtn; 
    private RaycastHit hitFloor; 
    private RaycastHit hitDrop; 
    private PeoplePlayer peoplePlayer;
    /// <summary>
    /// One-element arrays, filled in Awake, so each raycast below tests exactly one named layer.
    /// </summary>
    string[] layMasks = new string[1];
    string[] layBtnMasks = new string[1];
    string[] layFloorMasks = new string[1];
    string[] layDropMasks = new string[1];
    /// <summary>
    /// True only between a press that landed on the carried object's drop collider and the next
    /// mouse release; it gates the floor drag.
    /// </summary>
    bool moveDropThing;
    
    void Awake ()
    {
        peoplePlayer = GetComponent<PeoplePlayer> ();
        layMasks [0] = Layers.Tree;
        layBtnMasks [0] = Layers.Button;
        layFloorMasks [0] = Layers.Floor;
        layDropMasks [0] = Layers.DropThing;
    }
    
    void Update ()
    {
        // Only the nearest Tree-layer hit is hidden. This runs before both input paths, so it also
        // happens in drop-moving mode.
        if (Physics.Raycast (transform.position, rayForward, out hit, 50, LayerMask.GetMask (layMasks))) {
			if (hit.transform.GetComponent<TreeHidden> () != null) {
                hit.transform.GetComponent<TreeHidden> ().Hidden ();
            }
        }
        
        // Drop-moving mode ends with a return, so no button click is handled while it is active,
        // even when nothing is being dragged.
        if (peoplePlayer.moveDrop && peoplePlayer.willDoneAction==0) {
            if (Input.GetMouseButtonDown (0)) {
                Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                if (Physics.Raycast (ray, out hitDrop, 50, LayerMask.GetMask (layDropMasks))) {
                    // The drop collider sits two levels below its object, so the grandparent's
                    // hash is compared with lastCarryObj's. Pressing on any other dropped object
                    // starts no drag.
                    if (peoplePlayer.lastCarryObj.GetHashCode ().Equals (hitDrop.collider.transform.parent.parent.gameObject.GetHashCode ())) {
                        moveDropThing = true;
                    } 
                }
            }

            if (Input.GetMouseButton (0) && moveDropThing) {
                Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                // While the button is held, the object follows the floor point under the cursor
                // each frame with y forced to 0. For example, a floor hit at (3, 0.4, 7) places it
                // at (3, 0, 7). Off the Floor layer, the object stays where it was.
                if (Physics.Raycast (ray, out hitFloor, 50, LayerMask.GetMask (layFloorMasks))) {
                    peoplePlayer.lastCarryObj.transform.position = new Vector3 (hitFloor.point.x, 0, hitFloor.point.z);
                }
            }

            // Release ends the drag but not the mode, so the next press must hit the carried
            // object again.
            if (Input.GetMouseButtonUp (0)) {
                moveDropThing = false;
            }
            return;
        }
        if (Input.GetMouseButtonDown (0)) {
            //判断是否有遮挡，遮挡面板不触发
            if (GameData.gameLevel > 0) {
                if (LookAdTipManager.instance.tipOpen || TaskManager.instance.isOpen || BuildManager.instance.isOpen || StoreWupingManager.instance.isDoingStore) {
                    return;
                }
            }
            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
            // Only the nearest Button-layer collider within 50 units counts. Its name selects the
            // branch, and a name that matches no branch does nothing.
            if (Physics.Raycast (ray, out hitBtn, 50, LayerMask.GetMask (layBtnMasks))) {
            
                GameObject hitObj = hitBtn.collider.gameObject;
                // Each button sits two levels below the object it acts on, so every branch reads
                // its component from hitObj.transform.parent.parent. Most branches return early
                // while peoplePlayer.DoingSomething() is true. LookBtn, CatchBtn, PickThrowBtn,
                // WaterBtn and FengmiLookBtn skip that check, and SleepBtn uses its own checks
                // instead.
                if ("CaijiBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseWupi> ().StartCaiji ();
                } else if ("LookBtn".Equals (hitObj.name)) {
                    hitObj.transform.parent.parent.GetComponent<BaseWupi> ().LookDetail ();
                } else if ("PickBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseWupi> ().StartPick ();
                } else if ("SleepBtn".Equals (hitObj.name)) {
                    // The danger check comes before ifCanSleep. With inDangerNum above 0, the
                    // danger message shows for 3 seconds even if the player is also busy.
                    if (peoplePlayer.inDangerNum > 0) {
                        LookTextManager.instance.ShowLookTextWithTime (LangUtil.GetValue (LangKey.DangerAnimalLookAtMe), 3f);
                        return;
                    }
                    if (!peoplePlayer.ifCanSleep ()) {
                        LookTextManager.instance.ShowLookText (LangUtil.GetValue (LangKey.SoBusyNow));
                        return;
                    }
                    // The target position comes from the grandparent's BaseYingdiWupi and is
                    // handed to ToSleep.
                    Vector3 sleepPoint = hitObj.transform.parent.parent.GetComponent<BaseYingdiWupi> ().GetSleepPoint ();
                    peoplePlayer.ToSleep (sleepPoint);
                } else if ("CatchBtn".Equals (hitObj.name)) {
                    hitObj.transform.parent.parent.GetComponent<BaseAI> ().BeCatch ();
                } else if ("PickThrowBtn".Equals (hitObj.name)) {
                    hitObj.transform.parent.parent.GetComponent<BaseThrowWupi> ().PickUp ();
                } else if ("StoreBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    StoreWupingManager.instance.OpenStoreList (hitObj.transform.parent.parent.GetComponent<BaseYingdiWupi> ());
                } else if ("GetFireBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    // If ToolManager's toolHuoba object is already active, a message is shown and
                    // nothing is spent.
                    if (ToolManager.instance.toolHuoba.gameObject.activeSelf) {
                        LookTextManager.instance.ShowLookText (LangUtil.GetValue (LangKey.IHaveOne));
                        return;
                    }
                    // Cost of this action is one FireWood and one Shuzhi. The same dictionary
                    // drives the check, the removal and the cost display, so they stay in step.
                    Dictionary<Wuping,int> countHand = new Dictionary<Wuping, int> (){ 
                        {Wuping.FireWood,1},{ Wuping.Shuzhi,1 } 
                    };
                    // Proceeds only when CheckIfLoseCailiao returns false; when it returns true,
                    // nothing happens here. The tool is started first, then the materials are
                    // removed, the cost is shown, the follow icon appears and the HandFire build
                    // task counts 1.
                    if (!HandWupingManager.instance.CheckIfLoseCailiao (countHand)) {
                        ToolManager.instance.GetHuobaStart ();
                        HandWupingManager.instance.RemoveHandAndYingdiCailiao (countHand);
                        LookDetailNewManager.instance.CostWuping (countHand);
                        LookImageFollowManager.instance.ShowIconFollow (ImageFollowType.Huoba);
                        TaskManager.instance.CheckBuildSomeThing (BuildThing.HandFire, 1);
                    }
                } else if ("BigFireBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<FireWupi> ().ToBigFire ();
                } else if ("WaterBtn".Equals (hitObj.name)) {
                    // Drinking runs without the busy check and reads nothing from the clicked
                    // object.
                    peoplePlayer.ToDrink ();
                } else if ("UpdateFireBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<FireWupi> ().UpdateFire ();
                } else if ("ReGetFireBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<FireWupi> ().ReGet ();
                } else if ("GiveUpTrapBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseTrapWupi> ().GiveUpTrap ();
                } else if ("LookTrapBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseTrapWupi> ().GetCatchThing ();
                } else if ("FenjieBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseFloorWupi> ().FenjieToMucai ();
                } else if ("BrokenTrapBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseTrapWupi> ().HuishouBrokenTrap ();
                } else if ("GetBoxBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaseBoxWupi> ().GetBoxUp ();
                } else if ("OldManWaterBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskOldManWupi> ().OldManDrinkWater ();
                } else if ("DogWaterBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskDogWupi> ().DogDrinkWater ();
                } else if ("DogMeatBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskDogWupi> ().DogEatMeat ();
                } else if ("DogBaozaBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskDogWupi> ().DogBaoza ();
                } else if ("OldManMaizangBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskOldManWupi> ().StartMaiZang ();
                } else if ("OpenBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<BaoxiangWupi> ().OpenBaoxiang ();
                } else if ("HelpCsjBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskChuansanjiaEnity> ().HelpChuansanjia ();
                } else if ("HelpFindBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskChuansanjiaEnity> ().ChuanSanjiaHelpFindStone ();
                } else if ("HuishouGuolvqiBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<GuolvqiWupi> ().HuishouGuolvqi ();
                } else if ("HuishouLubiaoBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<LubiaoWupi> ().HuishouLubiao ();
                } else if ("FengmiLookBtn".Equals (hitObj.name)) {
                    hitObj.transform.parent.parent.GetComponent<HideTaskFengmiStoneEnity> ().LookDetail ();
                } else if ("FengmiPutHuaBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskFengmiStoneEnity> ().PutFollow ();
                } else if ("FengmiCaijiBtn".Equals (hitObj.name)) {
                    if (peoplePlayer.DoingSomething ()) {
                        return;
                    }
                    hitObj.transform.parent.parent.GetComponent<HideTaskFengcaoEnity> ().StartCaiji ();
                }
            }
        }
    }
}
