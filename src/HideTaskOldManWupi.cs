/*
 * Drives a hidden side task in which the player meets a dying old man, brings him water, finds his
 * dog and buries him. Progress is an integer stage kept in HideTaskManager under
 * HideTask.HelpOldMan. Each time the player enters the trigger, the code reads that stage and
 * picks the next step: the first greeting, the request for water, the lament once the dog is back,
 * or the bury button. The button handlers OldManDrinkWater and StartMaiZang start timed coroutines
 * that show lines and write the next stage only when they finish. BeShow uses the stored stage to
 * choose which of the living man, dead man, grave and dog objects are active.
 */
using UnityEngine;
using System.Collections;

public class HideTaskOldManWupi : BaseWupi{

    public GameObject manLiveObj;
    public GameObject manDieObj;
    public GameObject fenmuObj;
    public GameObject dogObj;
    /// <summary>
    /// Spot on the old man that is passed to SetOtherMouse of both LookTextManager and
    /// LookImageManager before each of his lines or images. ResetMouse is called before each of the
    /// player's own lines.
    /// </summary>
    public Transform mousePoint;
    /// <summary>
    /// Shown by SecondSee while the stage is below 2. It is hidden on trigger exit in that range
    /// and again once water is given.
    /// </summary>
    public GameObject waterBtn;
    /// <summary>
    /// Bury button. It is shown on entry at stage 9 and when the lament ends, and hidden on exit at
    /// stage 9 and by MaizangEnd.
    /// </summary>
    public GameObject maizaBtn;
    /// <summary>
    /// Shown the moment water is given and hidden two seconds later, when StartTalk starts its
    /// dialogue.
    /// </summary>
    public GameObject drinkWaterObj;
    /// <summary>
    /// True while the water talk or the lament is playing. The entry branches for stages 1, 7, 8
    /// and 9 skip while it is set, so a scene is not started twice. It is copied into
    /// PeoplePlayer.instance.isTalking at the same points.
    /// </summary>
    bool isTalking = false;

    public AudioSource audioSource;

    /// <summary>
    /// Seconds left until Update resets the image speaker point. At zero or below, no countdown is
    /// running.
    /// </summary>
    float oldManBackSayTime = 0;

    void OnTriggerEnter(Collider collider)
    {
        // This check runs before the tag test. While inDangerNum is above zero, every stage branch
        // below is skipped and a warning line shows instead.
        if (PeoplePlayer.instance.inDangerNum > 0)
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.DangerAnimalLookAtMe));
            return;
        }
        if (Tags.Player.Equals(collider.tag))
        {
            // Stage 0 is the first meeting. The stage becomes 1 only after ChangeTaskStart's
            // two-second wait, and that coroutine also opens the water request.
            if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 0)
            {
                FirstSee();
                StartCoroutine(ChangeTaskStart());
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) < 2 && !isTalking)
            {
                // Reached only at stage 1, because stage 0 is taken by the branch above. Entering
                // again re-shows the water button and the thirst image after an exit has hidden
                // them.
                SecondSee();
            }else if ((HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 7 || HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 8) && !isTalking)
            {
                // Stage 8 is a lament cut off (the man hidden or the level left): it plays again.
                isTalking = true;
                SoundUtil.Play(audioSource);
                // The scene's background sound is muted for the lament. The end of FindOldManDie
                // sets it back to 1.
                ScenePlayBackSound.instance.SetVolumn(0);
                StartCoroutine(FindOldManDie());
                PeoplePlayer.instance.isTalking = true;
                PeoplePlayer.instance.ToIdle();
            }
            else if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 9 && !isTalking)
            {
                // At stage 9 the lament is over and only the bury button is left to offer.
                maizaBtn.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (Tags.Player.Equals(collider.tag))
        {
            // Stages 0 and 1 are the only stages in which the water button can be shown, so
            // leaving then hides it. At stage 9 the bury button is hidden instead.
            if (HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) < 2)
            {
                waterBtn.SetActive(false);
            }else if(HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan) == 9)
            {
                maizaBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Waits two seconds for the bury action that StartMaiZang began. It then swaps both man
    /// objects for the grave, hides the bury button, and ends the player's give action with the
    /// same call StartTalk uses. Writing stage 10 makes BeShow show the grave from then on.
    /// </summary>
    IEnumerator MaizangEnd()
    {
        yield return new WaitForSeconds(2);
        manLiveObj.SetActive(false);
        manDieObj.SetActive(false);
        fenmuObj.SetActive(true);
        maizaBtn.SetActive(false);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        ChangeTaskStatus(10);
    }

    public void StartMaiZang()
    {
        PeoplePlayer.instance.ToDoGiveByOther();
        StartCoroutine(MaizangEnd());
    }

    /// <summary>
    /// The lament. After a two-second wait, stage 8 is written, so a lament cut short replays from
    /// the start at stage 8. All three language branches use the same waits. Summing them, the
    /// English branch gives 2 + 3 + 3 + 9 + 3.5 + 6 + 3.5 + 6 + 6 + 3.5 × 5 + 6 + 12 + 3 = 80.5
    /// seconds before stage 9 is written.
    /// </summary>
    IEnumerator FindOldManDie()
    {
        yield return new WaitForSeconds(2);
        ChangeTaskStatus(8);
        if (GameData.lang.Equals(Language.Chinese))
        {
            LookTextManager.instance.ShowLookText("可怜的老人");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("你的爱犬我带来了");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("可你没有撑到最后");

            // Rain begins after the first three lines, 8 seconds into the coroutine (2 + 3 + 3). A
            // 9-second wait follows before the next line.
            WeatherManager.instance.HelpOldManTaskToRain();

            yield return new WaitForSeconds(9);
            LookTextManager.instance.ShowLookText("花开了，会有凋谢的一天");
            yield return new WaitForSeconds(3.5f);
            // Lines shown with ShowLookTextWithTime last 4.5 seconds, and each is followed by a
            // 6-second wait. This leaves a short gap before the next line.
            LookTextManager.instance.ShowLookTextWithTime("星星是璀璨的，也会有消失光芒的一天", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("这个地球，太阳，银河系");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("甚至连整个宇宙，都有死亡的时候", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("人的一生和这些相比，简直就像是刹那间的事", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("在那样一个瞬间，人降生了");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("笑着、哭着");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("战斗、伤害");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("喜悦、悲伤");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("憎恶、爱");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("一切都只是刹那间的邂逅", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("而最后都要归入死的永眠", 4.5f);
            yield return new WaitForSeconds(12);
            LookTextManager.instance.ShowLookText("可怜的狗");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("我要埋葬你的主人了");
        }else if (GameData.lang.Equals(Language.ChineseFt))
        {
            LookTextManager.instance.ShowLookText("可憐的老人");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("你的愛犬我帶來了");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("可你沒有撐到最後");

            WeatherManager.instance.HelpOldManTaskToRain();

            yield return new WaitForSeconds(9);
            LookTextManager.instance.ShowLookText("花開了，會有凋謝的一天");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("星星是璀璨的，也會有消失光芒的一天", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("這個地球，太陽，銀河系");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("甚至連整個宇宙，都有死亡的時候", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("人的一生和這些相比，簡直就像是刹那間的事", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("在那樣一個瞬間，人降生了");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("笑著、哭著");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("戰鬥、傷害");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("喜悅、悲傷");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("憎惡、愛");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("一切都只是刹那間的邂逅", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("而最後都要歸入死的永眠", 4.5f);
            yield return new WaitForSeconds(12);
            LookTextManager.instance.ShowLookText("可憐的狗");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("我要埋葬你的主人了");
        }
        else
        {
            LookTextManager.instance.ShowLookText("Poor old man.");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("Your dog, I brought it back.");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("But you are dead.");

            WeatherManager.instance.HelpOldManTaskToRain();

            yield return new WaitForSeconds(9);
            LookTextManager.instance.ShowLookText("The flowers bloom, then wither away");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("Stars are bright, but they will disappear", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("The Earth, the Sun, and the Galaxy");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("Even the whole universe will die one day", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("Compared to these things, life is so short", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookText("At that moment, man was born");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("Smile, cry");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("Fight, hurt");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("Happiness, sadness");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookText("Hate and love");
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowLookTextWithTime("All these things happened just in an instant", 4.5f);
            yield return new WaitForSeconds(6);
            LookTextManager.instance.ShowLookTextWithTime("Finally, all will be leaded to eternal sleep", 4.5f);
            yield return new WaitForSeconds(12);
            LookTextManager.instance.ShowLookText("Poor dog.");
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowLookText("I am going to bury your owner.");
        }
        // Stage 9, the bury button and the player's talking flag are all set only after every line
        // has shown. Stopped early, the player stays in the talking state at stage 8 until the
        // lament plays again.
        isTalking = false;
        ScenePlayBackSound.instance.SetVolumn(1);
        ChangeTaskStatus(9);
        maizaBtn.SetActive(true);
        PeoplePlayer.instance.isTalking = false;
    }

    /// <summary>
    /// The old man's request for help after drinking. The English branch waits 2 seconds plus 2.5 ×
    /// 8 + 4.5 + 3 + 3.5 = 31 seconds of dialogue, 33 seconds in all, before it clears both talking
    /// flags and writes stage 2. Stage 2 sends a later entry to none of the branches in
    /// OnTriggerEnter.
    /// </summary>
    IEnumerator StartTalk()
    {
        yield return new WaitForSeconds(2);
        drinkWaterObj.SetActive(false);
        PeoplePlayer.instance.ToEndGiveWaterByOther();
        if (GameData.lang.Equals(Language.Chinese))
        {
            // The speaker point switches to the old man before his lines and is reset before each
            // of the player's replies. Each ShowOtherText duration is half a second shorter than
            // the wait that follows it, for example 2 against 2.5 or 4 against 4.5.
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("谢谢你..年轻人", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("我..时间不多了", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("希望你..能帮我", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("什么事");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("我和爱犬..遭遇了狼群..走散了", 4);
            yield return new WaitForSeconds(4.5f);
            LookTextManager.instance.ShowOtherText("我侥幸逃脱..但受伤很严重", 2.5f);
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowOtherText("希望你..能帮我找到它", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("我该去哪找");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("走散的地方..是在东边", 3);
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowOtherText("拜托了..尽快帮我找到", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("放心吧，我会尽快找到它");
            yield return new WaitForSeconds(2.5f);
        }
        else if (GameData.lang.Equals(Language.ChineseFt))
        {
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("謝謝你..年輕人", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("我..時間不多了", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("希望你..能幫我", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("什麽事");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("我和愛犬..遭遇了狼群..走散了", 4);
            yield return new WaitForSeconds(4.5f);
            LookTextManager.instance.ShowOtherText("我僥幸逃脫..但受傷很嚴重", 2.5f);
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowOtherText("希望你..能幫我找到它", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("我該去哪找");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("走散的地方..是在東邊", 3);
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowOtherText("拜托了..盡快幫我找到", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("放心吧，我會盡快找到它");
            yield return new WaitForSeconds(2.5f);
        }else
        {
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("Thank you.. young people.", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("I don't.. have much time.", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ShowOtherText("I hope you.. can help me.", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("What's up?");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("The dog..a wolf group..gone away", 4);
            yield return new WaitForSeconds(4.5f);
            LookTextManager.instance.ShowOtherText("I.. escape..but hurt..serious.", 2.5f);
            yield return new WaitForSeconds(3);
            LookTextManager.instance.ShowOtherText("I hope you..can help me..find it.", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("Where should I go?");
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.SetOtherMouse(this.mousePoint);
            LookTextManager.instance.ShowOtherText("The place to go.. is east", 3);
            yield return new WaitForSeconds(3.5f);
            LookTextManager.instance.ShowOtherText("Please..help me find it soon.", 2);
            yield return new WaitForSeconds(2.5f);
            LookTextManager.instance.ResetMouse();
            LookTextManager.instance.ShowLookText("I will find it as soon as possible.");
            yield return new WaitForSeconds(2.5f);
        }
        isTalking = false;
        PeoplePlayer.instance.isTalking = false;
        ChangeTaskStatus(2);
    }


    public void OldManDrinkWater()
    {
        // Either filled container counts as water. When the player holds both, the bamboo one is
        // taken first. One item is removed from the hand through HandWupingManager and also
        // reported to LookDetailNewManager.CostWuping. The method checks no stage itself.
        if(HandWupingManager.instance.GetHandThingNum(Wuping.BambooBoxWithWater) > 0
            || HandWupingManager.instance.GetHandThingNum(Wuping.ShupiBoxWithWater) > 0)
        {
            if (HandWupingManager.instance.GetHandThingNum(Wuping.BambooBoxWithWater) > 0)
            {
                HandWupingManager.instance.RemoveHandThing(Wuping.BambooBoxWithWater, 1);
                LookDetailNewManager.instance.CostWuping(new System.Collections.Generic.Dictionary<Wuping, int>() {
                    {Wuping.BambooBoxWithWater, 1 }
                });
                PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.BambooBoxWithWater);
            }
            else if (HandWupingManager.instance.GetHandThingNum(Wuping.ShupiBoxWithWater) > 0)
            {
                HandWupingManager.instance.RemoveHandThing(Wuping.ShupiBoxWithWater, 1);
                LookDetailNewManager.instance.CostWuping(new System.Collections.Generic.Dictionary<Wuping, int>() {
                    {Wuping.ShupiBoxWithWater, 1 }
                });
                PeoplePlayer.instance.ToDoGiveWaterByOther(Wuping.ShupiBoxWithWater);
            }
            
            drinkWaterObj.SetActive(true);
            // StartCoroutine runs the coroutine only up to its first yield, the two-second wait.
            // Setting the talking flags on the next lines therefore still comes before any line is
            // shown.
            StartCoroutine(StartTalk());
            isTalking = true;
            PeoplePlayer.instance.isTalking = true;
            waterBtn.SetActive(false);
        }
        else
        {
            // With no water in hand, the thirst image shows again. The three-second countdown lets
            // Update reset the image speaker point afterwards.
            LookImageManager.instance.SetOtherMouse(mousePoint);
            LookImageManager.instance.ShowOtherImage(ImageMsg.LoseWater);
            oldManBackSayTime = 3;
        }
        
        
    }

    void Update()
    {
        // Counts the timer down once per frame and resets the image speaker point on the frame it
        // reaches zero. A value of 3 lasts about 180 frames at 60 frames per second. Setting the
        // value again while it is running restarts the full three seconds.
        if(oldManBackSayTime > 0)
        {
            oldManBackSayTime -= Time.deltaTime;
            if(oldManBackSayTime <= 0)
            {
                LookImageManager.instance.ResetMouse();
            }
        }
    }

    /// <summary>
    /// Opens the water request. It shows the water button and the thirst image at the old man, and
    /// arms the three-second reset in Update.
    /// </summary>
    void SecondSee()
    {
        waterBtn.SetActive(true);
        LookImageManager.instance.SetOtherMouse(mousePoint);
        LookImageManager.instance.ShowOtherImage(ImageMsg.LoseWater);
        oldManBackSayTime = 3;
    }

    /// <summary>
    /// The first meeting shows only "..." for two seconds at the old man. GiveBackTextMousePoint
    /// resets the text speaker point a second after that.
    /// </summary>
    void FirstSee()
    {
        LookTextManager.instance.SetOtherMouse(mousePoint);
        LookTextManager.instance.ShowOtherText("...",2);

        StartCoroutine(GiveBackTextMousePoint());
    }

    IEnumerator GiveBackTextMousePoint()
    {
        yield return new WaitForSeconds(3);
        LookTextManager.instance.ResetMouse();
    }

    /// <summary>
    /// Image counterpart of GiveBackTextMousePoint, with the delay passed in.
    /// </summary>
    IEnumerator GiveBackMousePoint(float time)
    {
        yield return new WaitForSeconds(time);
        LookImageManager.instance.ResetMouse();
    }

    /// <summary>
    /// Every stage change in this class goes through here to SetTaskToEndWithPoint with the new
    /// stage number.
    /// </summary>
    void ChangeTaskStatus(int end)
    {
        HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.HelpOldMan, end);
    }

    IEnumerator ChangeTaskStart()
    {
        // Writes stage 1 two seconds after the first sight, then opens the water request without
        // another trigger entry.
        yield return new WaitForSeconds(2);
        ChangeTaskStatus(1);
        SecondSee();
    }

    /// <summary>
    /// Sets the tag, position and a fixed scale of one, then marks the object shown. Worked cases:
    /// stage 3 shows the living man with no dog. Stage 6 shows the dead man and the dog, and moves
    /// the stage to 7. Stage 10 shows the grave and the dog.
    /// </summary>
    public override void BeShow(Vector3 pos, float scal,string tag, int status, bool isFirstBuild)
    {
        nameTag = tag;
        this.transform.position = pos;
        this.transform.localScale = new Vector3(1, 1, 1);
        this.gameObject.SetActive(true);
        isShow = true;
        // Hiding stopped any talk or lament, so neither blocks the stage from playing again.
        isTalking = false;

        // Stages 0 to 5 show the living man, 6 to 9 the dead man, and 10 or above the grave.
        int taskStatus = HideTaskManager.instance.GetTaskEnd(HideTask.HelpOldMan);
        if (taskStatus < 6)
        {
            manLiveObj.SetActive(true);
            manDieObj.SetActive(false);
            fenmuObj.SetActive(false);
        }else if(taskStatus < 10)
        {
            manLiveObj.SetActive(false);
            manDieObj.SetActive(true);
            fenmuObj.SetActive(false);
        }
        else
        {
            manLiveObj.SetActive(false);
            manDieObj.SetActive(false);
            fenmuObj.SetActive(true);
        }

        if (taskStatus < 6)
        {
            dogObj.SetActive(false);
        }
        else
        {
            // Stage 6 becomes 7 the first time the object is shown at that stage. This makes the
            // next player entry take the lament branch in OnTriggerEnter, which accepts 7 or 8.
            if (taskStatus == 6)
            {
                ChangeTaskStatus(7);
            }
                
            dogObj.SetActive(true);
        }
    }
}
