/*
 * Drives a dog through the HideTask.HelpOldMan stages, where each stage is set only by this
 * class's own calls to ChangeTaskStatus. Entering the trigger below stage 2 makes the dog shout.
 * At stage 2 it starts a timed advance to 3, and at stages 3 to 5 it shows the water, meat or
 * baoza button. Each public action spends items, sets isEating, plays the player's giving
 * animation and starts a 2-second coroutine that moves the stage on by one and shows the next
 * button. Stage 6 sets isRunning, and from then on FixedUpdate makes the dog follow the player
 * until it comes near a fixed point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HideTaskDogWupi : BaseWupi
{
    public Animator anim;

    public Rigidbody rigbody;

    /// <summary>
    /// Set on the first entry below stage 2 and never cleared, so the "dog here" remark shows once
    /// per instance while shouting repeats on every entry.
    /// </summary>
    private bool isKelian;

    public GameObject drinkWaterBtn;

    public GameObject drinkWaterObj;

    public GameObject eatMeatBtn;

    public GameObject baozaBtn;

    /// <summary>
    /// True from an action until its 2-second coroutine ends; trigger entry checks it so the
    /// stage's button is not shown again while the action plays.
    /// </summary>
    private bool isEating;

    /// <summary>
    /// FixedUpdate does nothing until this is set, and BeHidden leaves the dog visible once it is
    /// set.
    /// </summary>
    private bool isRunning;

    /// <summary>
    /// Once set, FixedUpdate stops re-aiming, so the dog stands still for good after reaching the
    /// target or after the stage passes 6.
    /// </summary>
    private bool willDisable;

    public GameObject baozaObj;

    /// <summary>
    /// Direction toward the player on the ground plane, not normalized; both zero means stand
    /// still.
    /// </summary>
    private float preMoveX;

    private float preMoveY;

    private float moveX;

    private float moveY;

    /// <summary>
    /// Tracks which way FixedUpdate last set the x scale, so the scale is written only when the
    /// direction changes sides.
    /// </summary>
    private bool faceRight;

    /// <summary>
    /// Countdown to the next re-aim; the first runs 0.2 s after running starts, and later ones are
    /// random.
    /// </summary>
    private float checkTime = 0.2f;

    /// <summary>
    /// Units per second, whatever the distance to the player.
    /// </summary>
    private float speed = 2f;

    /// <summary>
    /// Within 25 units of this point the dog stops following.
    /// </summary>
    private Vector3 target = new Vector3(-43.25f, 0f, 21.64f);

    private void FixedUpdate()
    {
        if (isRunning)
        {
            // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so this counts
            // real fixed-step time.
            checkTime -= Time.deltaTime;
            if (checkTime <= 0f)
            {
                // Past stage 6 the dog is switched off outright, and willDisable keeps the code
                // below from acting.
                int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan);
                if (taskEnd > 6)
                {
                    willDisable = true;
                    gameObject.SetActive(false);
                    isShow = false;
                }
                if (!willDisable)
                {
                    // Reaching the target zeroes the direction so ToMove stops, and willDisable
                    // prevents any later re-aim.
                    if (Vector3.Distance(target, transform.position) < 25f)
                    {
                        ToIdle();
                        preMoveX = 0f;
                        preMoveY = 0f;
                        willDisable = true;
                    }
                    else if (Vector3.Distance(PeoplePlayer.instance.transform.position, transform.position) < 2f)
                    {
                        // Near the player the dog only pauses; unlike the target case, a later
                        // check resumes following once the player moves away.
                        ToIdle();
                        preMoveX = 0f;
                        preMoveY = 0f;
                    }
                    else
                    {
                        ToRun();
                        // Only x and z are compared, so height differences neither slow nor tilt
                        // the movement; for example, a player 3 ahead on x and 4 on z gives (3,
                        // 4).
                        preMoveX = PeoplePlayer.instance.transform.position.x - transform.position.x;
                        preMoveY = PeoplePlayer.instance.transform.position.z - transform.position.z;
                        // A preMoveX of exactly 0 counts as not right, so a dog facing right flips
                        // left.
                        if (preMoveX > 0f)
                        {
                            if (!faceRight)
                            {
                                transform.localScale = new Vector3(1f, 1f, 1f);
                                faceRight = true;
                            }
                        }
                        else if (faceRight)
                        {
                            transform.localScale = new Vector3(-1f, 1f, 1f);
                            faceRight = false;
                        }
                    }
                }
                // Re-aiming happens only every 1 to 3 seconds; between checks the dog keeps the
                // old heading even if the player moves.
                checkTime = Random.Range(1f, 3f);
            }
            // Runs every fixed step, so movement is smooth while the direction changes only at
            // checks.
            ToMove();
        }
    }

    private void ToMove()
    {
        if (preMoveX != 0f || preMoveY != 0f)
        {
            // Normalizes the direction so speed does not grow with distance: (3, 4) has length 5,
            // and with a 0.02 step it moves (0.024, 0, 0.032), which is 0.04 per step or 2 units
            // per second.
            float length = Mathf.Sqrt(preMoveX * preMoveX + preMoveY * preMoveY);
            if (length > 0f)
            {
                moveX = speed * Time.deltaTime * preMoveX / length;
                moveY = speed * Time.deltaTime * preMoveY / length;
                transform.position += new Vector3(moveX, 0f, moveY);
            }
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag))
        {
            // Each branch reads the stage again; at stage 6 and above, entry does nothing.
            if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) < 2)
            {
                if (!isKelian)
                {
                    if (GameData.lang.Equals(Language.Chinese))
                    {
                        LookTextManager.instance.ShowLookText("这里怎么会有一只狗");
                    }
                    else if (GameData.lang.Equals(Language.ChineseFt))
                    {
                        LookTextManager.instance.ShowLookText("這裏怎麽會有一只狗");
                    }
                    else
                    {
                        LookTextManager.instance.ShowLookText("How can there be a dog here?");
                    }
                    isKelian = true;
                }
                ToShout();
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 2)
            {
                if (GameData.lang.Equals(Language.Chinese))
                {
                    LookTextManager.instance.ShowLookText("狗看起来也很渴");
                }
                else if (GameData.lang.Equals(Language.ChineseFt))
                {
                    LookTextManager.instance.ShowLookText("狗看起來也很渴");
                }
                else
                {
                    LookTextManager.instance.ShowLookText("The dog looks very thirsty too.");
                }
                // The stage stays 2 until the 3-second wait ends, so entering again during it
                // repeats the remark and starts another wait.
                StartCoroutine(ShowGiveDogWater());
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 3 && !isEating)
            {
                // Stages 3 to 5 show the button again that exit hid.
                drinkWaterBtn.SetActive(true);
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 4 && !isEating)
            {
                eatMeatBtn.SetActive(true);
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 5 && !isEating)
            {
                baozaBtn.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag))
        {
            // Undoes the shout from entry; from stage 2 on, exit only hides the current stage's
            // button.
            if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) < 2)
            {
                ToIdle();
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 3)
            {
                drinkWaterBtn.SetActive(false);
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 4)
            {
                eatMeatBtn.SetActive(false);
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 5)
            {
                baozaBtn.SetActive(false);
            }
        }
    }

    private IEnumerator WillGo()
    {
        yield return new WaitForSeconds(2f);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        // Stage 6 makes trigger entry and exit ignore the player, and makes BeShow keep the dog
        // inactive.
        ChangeTaskStatus(6);
        isEating = false;
        if (GameData.lang.Equals(Language.Chinese))
        {
            LookTextManager.instance.ShowLookText("可以走动了吧，我带你去找主人");
        }
        else if (GameData.lang.Equals(Language.ChineseFt))
        {
            LookTextManager.instance.ShowLookText("可以走動了吧，我帶你去找主人");
        }
        else
        {
            LookTextManager.instance.ShowLookText("I will take you to your owner.");
        }
        // Starts FixedUpdate's following; this is the only place, besides Status6Running, that
        // sets isRunning.
        isRunning = true;
        baozaObj.SetActive(true);
    }

    /// <summary>
    /// Sets the same running state WillGo ends with, but without the wait, stage change, remark or
    /// player animation.
    /// </summary>
    public void Status6Running()
    {
        isRunning = true;
        baozaObj.SetActive(true);
    }

    /// <summary>
    /// Bandaging needs 2 Shengjiang, 1 Tengtiao and 2 BigLeaf; nothing is taken unless all are in
    /// the pack or the camp nearby.
    /// </summary>
    public void DogBaoza()
    {
        Dictionary<Wuping, int> needs = new Dictionary<Wuping, int>();
        needs.Add(Wuping.Shengjiang, 2);
        needs.Add(Wuping.Tengtiao, 1);
        needs.Add(Wuping.BigLeaf, 2);
        if (!HandWupingManager.instance.CheckIfLoseCailiao(needs))
        {
            // Set before the items are removed and the coroutine starts, so re-entering the
            // trigger during the 2 seconds shows no button.
            isEating = true;
            baozaBtn.SetActive(false);
            // The giving animation started here is ended by WillGo after 2 seconds.
            PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.Shengjiang);
            HandWupingManager.instance.RemoveHandAndYingdiCailiao(needs);
            LookDetailNewManager.instance.CostWuping(needs);
            StartCoroutine(WillGo());
        }
    }

    private IEnumerator WillGiveBaoza()
    {
        yield return new WaitForSeconds(2f);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        ToIdle();
        // Moves the stage to 5 here, after the wait, so until then entry still sees stage 4 but
        // isEating hides its button.
        ChangeTaskStatus(5);
        isEating = false;
        if (GameData.lang.Equals(Language.Chinese))
        {
            LookTextManager.instance.ShowLookText("狗受伤了，需要包扎");
        }
        else if (GameData.lang.Equals(Language.ChineseFt))
        {
            LookTextManager.instance.ShowLookText("狗受傷了，需要包紮");
        }
        else
        {
            LookTextManager.instance.ShowLookText("The dog needs to be bandaged");
        }
        // Shown directly because the player is normally still inside the trigger, and entry will
        // not fire again until they leave and come back.
        baozaBtn.SetActive(true);
    }

    public void DogEatMeat()
    {
        Dictionary<Wuping, int> needs = new Dictionary<Wuping, int>();
        needs.Add(Wuping.LittleMeatFresh, 1);
        // Only proceeds when CheckIfLoseCailiao returns false, which here means one
        // LittleMeatFresh is available.
        if (!HandWupingManager.instance.CheckIfLoseCailiao(needs))
        {
            isEating = true;
            eatMeatBtn.SetActive(false);
            // The coroutine resumes only after 2 seconds, so starting it before the items are
            // removed changes nothing.
            StartCoroutine(WillGiveBaoza());
            ToShout();
            PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.LittleMeatFresh);
            HandWupingManager.instance.RemoveHandAndYingdiCailiao(needs);
            // A separate dictionary with the same contents is passed to CostWuping for the cost
            // display.
            Dictionary<Wuping, int> cost = new Dictionary<Wuping, int>();
            cost.Add(Wuping.LittleMeatFresh, 1);
            LookDetailNewManager.instance.CostWuping(cost);
        }
    }

    private IEnumerator WillGiveFood()
    {
        yield return new WaitForSeconds(2f);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        drinkWaterObj.SetActive(false);
        ToIdle();
        ChangeTaskStatus(4);
        isEating = false;
        if (GameData.lang.Equals(Language.Chinese))
        {
            LookTextManager.instance.ShowLookText("给狗吃点肉吧");
        }
        else if (GameData.lang.Equals(Language.ChineseFt))
        {
            LookTextManager.instance.ShowLookText("給狗吃點肉吧");
        }
        else
        {
            LookTextManager.instance.ShowLookText("Give the dog some meat.");
        }
        eatMeatBtn.SetActive(true);
    }

    public void DogDrinkWater()
    {
        // Unlike meat and baoza, only counts held in hand are checked here.
        if (HandWupingManager.instance.GetHandThingNum(Wuping.BambooBoxWithWater) <= 0 && HandWupingManager.instance.GetHandThingNum(Wuping.ShupiBoxWithWater) <= 0)
        {
            if (GameData.lang.Equals(Language.Chinese))
            {
                LookTextManager.instance.ShowLookText("我需要用容器去灌点水");
            }
            else if (GameData.lang.Equals(Language.ChineseFt))
            {
                LookTextManager.instance.ShowLookText("我需要用容器去灌點水");
            }
            else
            {
                LookTextManager.instance.ShowLookText("I need to pour some water.");
            }
            return;
        }
        // Bamboo is preferred when both are held; exactly one container is removed either way.
        if (HandWupingManager.instance.GetHandThingNum(Wuping.BambooBoxWithWater) > 0)
        {
            HandWupingManager.instance.RemoveHandThing(Wuping.BambooBoxWithWater, 1);
            Dictionary<Wuping, int> cost = new Dictionary<Wuping, int>();
            cost.Add(Wuping.BambooBoxWithWater, 1);
            LookDetailNewManager.instance.CostWuping(cost);
            PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.BambooBoxWithWater);
        }
        else if (HandWupingManager.instance.GetHandThingNum(Wuping.ShupiBoxWithWater) > 0)
        {
            HandWupingManager.instance.RemoveHandThing(Wuping.ShupiBoxWithWater, 1);
            Dictionary<Wuping, int> cost = new Dictionary<Wuping, int>();
            cost.Add(Wuping.ShupiBoxWithWater, 1);
            LookDetailNewManager.instance.CostWuping(cost);
            PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.ShupiBoxWithWater);
        }
        isEating = true;
        // drinkWaterObj stays visible for the 2 seconds until WillGiveFood hides it.
        drinkWaterObj.SetActive(true);
        StartCoroutine(WillGiveFood());
        drinkWaterBtn.SetActive(false);
        ToShout();
    }

    /// <summary>
    /// Delay after the thirst remark before the water button appears and the stage becomes 3; only
    /// the first of several entries' waits acts, so the button does not come back once water is given.
    /// </summary>
    private IEnumerator ShowGiveDogWater()
    {
        yield return new WaitForSeconds(3f);
        if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 2)
        {
            ChangeTaskStatus(3);
            drinkWaterBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Every stage change in this class goes through here, always for HideTask.HelpOldMan.
    /// </summary>
    private void ChangeTaskStatus(int end)
    {
        HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.HelpOldMan, end);
    }

    /// <summary>
    /// The rigidbody is non-kinematic only while running, and ToIdle makes it kinematic again;
    /// ToShout leaves it unchanged.
    /// </summary>
    private void ToRun()
    {
        anim.SetBool("ToShout", false);
        anim.SetBool("ToRun", true);
        rigbody.isKinematic = false;
    }

    private void ToShout()
    {
        anim.SetBool("ToShout", true);
        anim.SetBool("ToRun", false);
    }

    private void ToIdle()
    {
        anim.SetBool("ToShout", false);
        anim.SetBool("ToRun", false);
        rigbody.isKinematic = true;
    }

    public override void BeHidden()
    {
        // A running dog is never hidden; at stage 6 and above a non-running dog also stays as it
        // is.
        if (!isRunning)
        {
            int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan);
            if (taskEnd <= 5)
            {
                isShow = false;
                gameObject.SetActive(false);
            }
        }
    }

    public override void BeShow(Vector3 pos, float scal, string tag, int status, bool isFirstBuild)
    {
        int taskEnd = HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan);
        // Past stage 5 the dog is kept inactive whatever position is passed; otherwise it is
        // placed there facing left with x scale -1.
        if (taskEnd <= 5)
        {
            nameTag = tag;
            transform.position = pos;
            transform.localScale = new Vector3(-1f, 1f, 1f);
            gameObject.SetActive(true);
            isShow = true;
        }
        else
        {
            gameObject.SetActive(false);
            isShow = false;
        }
    }
}
