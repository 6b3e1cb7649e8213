/*
 * Drives a wandering animal that works like FrogAI without training, sounds or a swim animation.
 * IdleWalk picks a random heading near home, a player touch switches it to DangerWalk aimed at
 * home at double speed, and ToMove steps along the heading. PangxieHome calls SetGone when it
 * reaches home while fleeing. Death and catching yield PangxieFresh, and BeActive resets it for
 * reuse.
 */
using UnityEngine;

public class PangxieAI : BaseAI
{
    public Animator anim;
    public SpriteRenderer[] spriteRenders;
    Vector3 homePosition;

    public float speed = Speed.PangxieSpeed;
    public float preMoveX, preMoveY;
    float speedNormal = Speed.PangxieSpeed;
    /// <summary>
    /// Fleeing speed, twice the normal one; BeDanger sets it, and SetGone, BeCatch and BeActive
    /// restore speedNormal.
    /// </summary>
    float speedDanger = Speed.PangxieSpeed * 2;

    /// <summary>
    /// Seconds until the next heading pick; BeDanger zeroes it so fleeing starts on the next tick.
    /// </summary>
    float idleWalkTime = 0;
    public float moveX, moveY;

    bool faceRight = true;

    public SpriteRenderer frogShadow;

    public Vector3 stayPosition;

    void Awake()
    {
    }

    void FixedUpdate()
    {
        if (isDie)
        {
            return;
        }
        if (!ifDanger)
        {
            IdleWalk();
        }
        else
        {
            DangerWalk();
        }
        ToMove();
    }

    public void ToIdle()
    {
        anim.SetFloat(Anim.Speed, 0);
    }
    void ToRun()
    {
        anim.SetFloat(Anim.Speed, 1);
    }

    void DangerWalk()
    {
        if (idleWalkTime > 0)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            // Re-aimed at home every 2 seconds; the size does not matter because ToMove normalises
            // it.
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
            // Per axis, a roll of 6 to 9 (40%) holds still. Otherwise a position more than 5 units
            // past home on that axis forces ±10 back toward it, so z = home − 8 gives preMoveY =
            // 10. Inside that range it gets a random value from -10 to 10.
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
            // With both axes still it rests 10 seconds in idle; any movement lasts 1 second before
            // the next pick.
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
        // Normalises the heading so speed is the same in any direction: for (3, 4), length = 5.
        float length = Mathf.Sqrt(preMoveX * preMoveX + preMoveY * preMoveY);
        if (length > 0)
        {
            moveX = speed * Time.deltaTime * preMoveX / length;
            moveY = speed * Time.deltaTime * preMoveY / length;
            if (moveX > 0 && !faceRight)
            {
                SetFaceRight(true);
            }
            else if (moveX < 0 && faceRight)
            {
                SetFaceRight(false);
            }
            // Leaving idle switches the animator to running so it matches the step.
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
    public override void SetGone()
    {
        // Acts only while fleeing: it restores normal speed, hides the object and moves it home so
        // PangxieHome can show it again later.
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
        // The shadow goes to -5 beneath sprites set to -4 on the Ground layer; OutWater restores
        // the Default layer with 0 and 5.
        frogShadow.sortingOrder = -5;

        for (int i = 0; i < spriteRenders.Length; i++)
        {
            spriteRenders[i].sortingLayerName = SortingLayers.Ground.ToString();
            spriteRenders[i].sortingOrder = -4;
        }
    }
    public override void OutWater()
    {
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
        // Trigger colliders don't count; on player contact a dead one activates its buttons and a
        // live one flees.
        if (collider.tag.Equals(Tags.Player))
        {
            if (isDie)
            {
                buttons.SetActive(true);
            }
            else
            {
                BeDanger();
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
            // Leaving hides a dead one's buttons again.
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
        // Counted against homeTag before CheckCatchDieType handles the kind of death.
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);


        CheckCatchDieType(dieType, Wuping.PangxieFresh);
    }

    public override void BeCatch()
    {
        // A full pack cancels the catch and leaves everything as it was.
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        buttons.SetActive(false);

        // Reset to a live, calm state at home while inactive, so a later activation starts clean.
        this.gameObject.SetActive(false);

        anim.SetBool(Anim.DoDie, false);
        isDie = false;
        ifDanger = false;
        speed = speedNormal;
        this.transform.position = homePosition;

        HandWupingManager.instance.AddHandThing(Wuping.PangxieFresh, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.PangxieFresh, 1);

        TaskManager.instance.CheckGetSomeThing(Wuping.PangxieFresh, 1);

        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
    }

    public override void BeActive(Vector3 homePos)
    {
        buttons.SetActive(false);
        speed = speedNormal;
        // Restores land sorting in case it was last in water.
        OutWater();
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed, 0);
        homePosition = homePos;
        this.transform.position = homePosition;
        isDie = false;
        ifDanger = false;
        this.gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        this.gameObject.SetActive(false);
    }
}
