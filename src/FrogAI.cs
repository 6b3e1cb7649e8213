/*
 * Drives a frog that wanders near its home point, flees toward home once the player touches it,
 * and can be killed and then picked up as FrogMeatFresh. Each FixedUpdate chooses a heading in
 * preMoveX/preMoveY, either random wandering or aimed at home. ToMove then turns that heading into
 * a fixed-speed step on the ground plane, and the animator float Anim.Speed serves as the
 * idle/running state. FrogHome calls SetGone when a fleeing frog reaches it, and BeActive resets
 * the fields for reuse. In level 0 a training frog instead waits at stayPosition and walks back to
 * it after TrainOnCome.
 */
using UnityEngine;

public class FrogAI : BaseAI
{
    public Animator anim;
    public SpriteRenderer[] spriteRenders;
    Vector3 homePosition;

    public float speed = Speed.FrogSpeed;
    public float preMoveX, preMoveY;
    float speedNormal = Speed.FrogSpeed;
    float speedDanger = Speed.FrogSpeed * 2;

    /// <summary>
    /// Seconds left before IdleWalk or DangerWalk picks a new heading; BeDanger zeroes it so
    /// fleeing starts on the next tick.
    /// </summary>
    float idleWalkTime = 0;
    public float moveX, moveY;
    bool faceRight = true;

    public SpriteRenderer frogShadow;
    public Vector3 stayPosition;
    public bool isTrain = false;

    AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Acts only when gameLevel is 0 or below; the zero heading keeps ToMove still, so the frog
    /// stays put until TrainOnCome sets the animator running.
    /// </summary>
    public void SetTrainFrogPosition(Vector3 pos)
    {
        if (GameData.gameLevel > 0)
        {
            return;
        }
        stayPosition = pos;
        isTrain = true;
        transform.position = stayPosition;
        preMoveX = 0;
        preMoveY = 0;
    }

	void FixedUpdate ()
    {
        if (isDie)
        {
            return;
        }
        if (!ifDanger)
        {
            if (isTrain)
            {
                // A training frog moves only while the animator speed is above zero, which
                // TrainOnCome sets; within 0.2 units it snaps onto stayPosition and idles, ending
                // the walk.
                if (anim.GetFloat(Anim.Speed) > 0)
                {
                    transform.position = Vector3.MoveTowards(transform.position, stayPosition, Time.deltaTime * speed);
                    if (Vector3.Distance(transform.position, stayPosition) < 0.2f)
                    {
                        transform.position = stayPosition;
                        ToIdle();
                        preMoveX = 0;
                        preMoveY = 0;
                    }
                }
            }
            else
            {
                IdleWalk();
            }
        }
        else
        {
            DangerWalk();
        }
        ToMove();
	}

    public void ToIdle()
    {
        SoundUtil.Play(audioSource);
        anim.SetFloat(Anim.Speed, 0);
    }
    void ToRun()
    {
        anim.SetFloat(Anim.Speed, 1);
    }

    void DangerWalk()
    {
        // While fleeing, the heading is re-aimed at home only every 2 seconds; ToMove normalises
        // it, so its size does not matter.
        if (idleWalkTime > 0)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            preMoveX = homePosition.x - this.transform.position.x;
            preMoveY = homePosition.z - this.transform.position.z;

            idleWalkTime = 2f;
        }
    }

    void IdleWalk()
    {
        if (idleWalkTime > 0)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            // Each axis stays still on a roll of 6 to 9 out of 0 to 9 (40%). Otherwise a frog more
            // than 5 units off home on that axis is sent back, so x = home + 7 gives preMoveX =
            // -10. Within 5 units it gets a random value from -10 to 10.
            if (Random.Range(0, 10) > 5)
            {
                preMoveX = 0;
            }
            else
            {
                if (this.transform.position.x - homePosition.x > 5)
                {
                    preMoveX = -10;

                }
                else if (this.transform.position.x - homePosition.x < -5)
                {
                    preMoveX = 10;
                }
                else
                {
                    preMoveX = Random.Range(-10f, 10f);
                }
            }

            if (Random.Range(0, 10) > 5)
            {
                preMoveY = 0;
            }
            else
            {
                if (this.transform.position.z - homePosition.z > 5)
                {
                    preMoveY = -10;

                }
                else if (this.transform.position.z - homePosition.z < -5)
                {
                    preMoveY = 10;
                }
                else
                {
                    preMoveY = Random.Range(-10f, 10f);
                }
            }

            moveX = preMoveX;
            moveY = preMoveY;
            // Both axes still (about 0.4 × 0.4 = 16% of picks) means a 10 second rest with the
            // idle sound; any movement lasts 1 second before the next pick.
            if (preMoveX == 0 && preMoveY == 0)
            {
                idleWalkTime = 10f;
                ToIdle();
            }
            else
            {
                idleWalkTime = 1f;
            }
        }
    }

    void ToMove()
    {
        if (preMoveX == 0 && preMoveY == 0)
        {
            return;
        }
        // Normalises the heading so speed is the same in any direction: for preMove (3, 4), length = 5
        // and the step is speed*dt*(0.6, 0.8).
        float length = Mathf.Sqrt(preMoveX * preMoveX + preMoveY * preMoveY);
        if (length > 0)
        {
            moveX = speed * Time.deltaTime * preMoveX / length;
            moveY = speed * Time.deltaTime * preMoveY / length;
            // Facing follows the sign of the x step only, so pure z movement keeps the last
            // facing.
            if (moveX > 0 && !faceRight)
            {
                SetFaceRight(true);
            }
            else if (moveX < 0 && faceRight)
            {
                SetFaceRight(false);
            }
            if (anim.GetFloat(Anim.Speed) == 0)
            {
                ToRun();
            }
            
            this.transform.position += new Vector3(moveX, 0, moveY);
        }
    }
    public void SetFaceRight(bool right)
    {
        faceRight = right;
        if (faceRight)
        {
            this.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            this.transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    /// <summary>
    /// Does nothing unless the frog is fleeing; it then returns to normal speed, is hidden and is
    /// moved home, ready for FrogHome to show it again.
    /// </summary>
    public override void SetGone()
    {
        if (ifDanger)
        {
            ifDanger = false;
            speed = speedNormal;
            this.gameObject.SetActive(false);
            this.transform.position = homePosition;
        }
    }
    public override void EnterWater()
    {
        // In water the shadow drops to -5 and every sprite to -4 on the Ground layer, keeping the
        // shadow beneath the body; OutWater restores the Default layer with 0 and 5.
        anim.SetBool(Anim.DoSwim, true);
        frogShadow.sortingOrder = -5;

        for (int i = 0; i < spriteRenders.Length; i++)
        {
            spriteRenders[i].sortingLayerName = SortingLayers.Ground.ToString();
            spriteRenders[i].sortingOrder = -4;
        }
    }
    public override void OutWater()
    {
        anim.SetBool(Anim.DoSwim, false);
        frogShadow.sortingOrder = 5;

        for (int i = 0; i < spriteRenders.Length; i++)
        {
            spriteRenders[i].sortingLayerName = SortingLayers.Default.ToString();
            spriteRenders[i].sortingOrder = 0;
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        if (collider.tag.Equals(Tags.Player))
        {
            // Touching a dead frog activates its buttons; touching a live one makes it flee, and
            // during training step 8 it also shows the AwayFromFrog text.
            if (isDie)
            {
                buttons.SetActive(true);
            }
            else
            {
                BeDanger();

                if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 8)
                {
                    LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.AwayFromFrog));
                }

            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        if (collider.tag.Equals(Tags.Player))
        {
            if (isDie)
            {
                buttons.SetActive(false);
            }
        }
    }
    public override void BeDanger()
    {
        idleWalkTime = 0f;
        ifDanger = true;
        speed = speedDanger;

        SoundUtil.Play(audioSource);
    }
    public override void BeDie(int dieType)
    {
        // A carcass keeps its collider: a second hit counts nothing again.
        if (isDie)
        {
            return;
        }
        anim.SetBool(Anim.DoDie, true);
        isDie = true;

        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);

        CheckCatchDieType(dieType, Wuping.FrogObject);
    }

    public override void BeCatch()
    {
        // A full pack cancels the catch with nothing changed, so the carcass and its buttons stay.
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        buttons.SetActive(false);

        // The frog is returned to a live, calm state at home while inactive, so whatever
        // reactivates it starts clean.
        this.gameObject.SetActive(false);

        anim.SetBool(Anim.DoDie, false);
        isDie = false;
        ifDanger = false;
        speed = speedNormal;
        this.transform.position = homePosition;
        
        HandWupingManager.instance.AddHandThing(Wuping.FrogMeatFresh, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.FrogMeatFresh, 1);

        TaskManager.instance.CheckGetSomeThing(Wuping.FrogMeatFresh, 1);

        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();


        if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 8)
        {
            TrainManager.instance.FinishTheTask();
        }
    }

    public override void BeActive(Vector3 homePos)
    {
        buttons.SetActive(false);
        speed = speedNormal;
        // Clears the water-entry record and restores land sorting, so a frog last seen swimming
        // comes back drawn on land.
        lastSeaEnterHashCode.Clear();
        OutWater();
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed, 0);
        homePosition = homePos;
        this.transform.position = homePosition;
        isDie = false;
        ifDanger = false;
        this.gameObject.SetActive(true);
    }

    public void TrainOnCome()
    {
        if (GameData.gameLevel == 0 && TrainManager.instance.trainStart == 8)
        {
            // Sets the animator running, which the training branch of FixedUpdate reads to walk
            // the frog back to stayPosition; the zero heading keeps ToMove from adding its own
            // step.
            ToRun();
            SetFaceRight(false);
            preMoveX = 0;
            preMoveY = 0;
        }
    }

    public override void BeHidden()
    {
        this.gameObject.SetActive(false);
    }
}
