/*
 * Runs a wolf that stays still until the player enters its trigger, then chases, circles or
 * lunges, and finally retreats and hides. Entering sets followPeople and adds the wolf to
 * PeoplePlayer.inDangerNum and PlaceManager.followObjs. FixedUpdate then calls ThinkWhatToDo every
 * 1 to 3 seconds. That choice of idle, walk or run depends on distance, fire and chance, and aims
 * at the player's current position. OutOfDanger ends the chase, undoes the count and sends the
 * wolf home; once far from the player, it hides. SetWolfDamage knocks the wolf back and, after
 * enough damage, makes it retreat. BeActive resets all of this.
 */
using UnityEngine;

/// <summary>
/// 狼AI
/// </summary>
public class WolfAI : BaseAI {

    public Animator anim;

    public Rigidbody rigidBody;

    public Vector3 homePosition;

    /// <summary>
    /// Switches between speedNormal and speedFast (four times as fast) as ToIdle, ToWalk and ToRun
    /// are called.
    /// </summary>
    private float speed = Speed.wolfSpeed;
    private float speedNormal = Speed.wolfSpeed;
    private float speedFast = Speed.wolfSpeed*4;

    /// <summary>
    /// Offset toward the target on the ground plane (Y means world Z). It is fixed between
    /// decisions, so the wolf heads to where the player was at the last decision.
    /// </summary>
    public float preMoveX = 0;
    public float preMoveY = 0;

    private bool faceRight = true;

    /// <summary>
    /// Seconds until the next decision; the 4.5-second start means a newly alerted wolf waits
    /// before its first move.
    /// </summary>
    private float thinkTime = 4.5f;

    public float moveX;
    public float moveY;

    private bool isGiveUp = false;

    //0 不动
    //1 走动
    //2 跑动
    private int walkType = 0;

    public string wolfName;

    public CapsuleCollider capsuleColl;
    
    /// <summary>
    /// Accumulated hit damage; reaching damageMax ends the chase.
    /// </summary>
    private int damage = 0;
    private int damageMax = 5;

    /// <summary>
    /// Chase duration in seconds; past 100, the next decision gives up.
    /// </summary>
    private float chaseTime = 0;

    public AudioSource audioSource;

    private void Awake()
    {
    }
    
    /// <summary>
    /// The wolf does nothing until the player first enters its trigger. chaseTime counts how long
    /// the chase has lasted, and thinkTime is the gap between decisions.
    /// </summary>
    void FixedUpdate()
    {
        if (!followPeople)
        {
            return;
        }
        if (!isGiveUp)
        {
            // A retreating wolf no longer adds to its chase time.
            chaseTime += Time.deltaTime;
        }
        // When thinkTime runs out, a chasing wolf makes a new decision. A wolf that has given up
        // hides only once the player is more than 25 units away. The next check comes 1 to 3
        // seconds later.
        if (thinkTime > 0)
        {
            // thinkTime is refilled with 1 to 3 seconds right after reaching zero, so this branch
            // fires once per decision and the countdown never stops while following.
            thinkTime -= Time.deltaTime;
            if (thinkTime <= 0)
            {
                if (isGiveUp)
                {
                    // A wolf that has given up is checked at each decision tick and hides only
                    // once the player is over 25 units away.
                    float playerDistance = Vector3.Distance(PeoplePlayer.instance.transform.position, transform.position);
                    if (playerDistance > 25)
                    {
                        //消失
                        if (PlaceManager.instance.followObjs.Contains(homeTag))
                        {
                            PlaceManager.instance.followObjs.Remove(homeTag);
                        }
                        BeHidden();
                    }
                }
                else
                {
                    ThinkWhatToDo();    
                }
                
                // Every decision, including the give-up check, schedules the next one 1 to 3
                // seconds later.
                thinkTime = Random.Range(1f, 3f);
            }
        }

        // walkType 0 means ToIdle ran, so the wolf stays put until the next decision.
        if (walkType > 0)
        {
            ToMove();
        }
    }

    private void ThinkWhatToDo()
    {
        // Three reasons to give up are checked before anything else: more than 60 units from home,
        // the player talking, or a chase over 100 seconds.
        if (Vector3.Distance(transform.position, homePosition) > 60)
        {
            OutOfDanger();
            return;
        }

        if (PeoplePlayer.instance.isTalking)
        {
            OutOfDanger();
            return;
        }

        if (chaseTime > 100)
        {
            OutOfDanger();
            return;
        }
        float distance = Vector3.Distance(PeoplePlayer.instance.transform.position, transform.position);
        // Under 2 units the wolf always runs at the player.
        if (distance < 2)
        {
            //人特别近，跑
            ToRun();
        }
        else if(distance<4)
        {
            // From 2 to 4 units, a placed fire or a lit torch makes the wolf hold back. Without
            // one, it lunges on rolls 6 to 9 (40%) and otherwise waits.
            if (PeoplePlayer.instance.lastMyFire != null || ToolManager.instance.toolHuoba.IfHuobaFire())
            {
                ToIdle();
            }
            else
            {
                //看火把
                if (Random.Range(0, 10) > 5)
                {
                    ToRun();
                }
                else
                {
                    ToIdle();
                }
            }
            
        }
        else if (distance < 8)
        {
            // From 4 to 8 units, rolls 7 to 9 (30%) stand and 5 to 6 (20%) walk. Rolls 0 to 4
            // (50%) walk if there is fire; otherwise the wolf runs or waits at 40/60.
            int random = Random.Range(0, 10);
            if (random > 6)
            {
                //站着
                ToIdle();
            }
            else if (random > 4)
            {
                //走
                ToWalk();
            }
            else
            {
                if (PeoplePlayer.instance.lastMyFire != null || ToolManager.instance.toolHuoba.IfHuobaFire())
                {
                    //走
                    ToWalk();
                }
                else
                {
                    //看火把
                    if (Random.Range(0, 10) > 5)
                    {
                        ToRun();
                    }
                    else
                    {
                        ToIdle();
                    }
                }
            }
            
        }
        else
        {
            //远，只会走
            if (Random.Range(0, 10) > 8)
            {
                // At 8 units or more, only a roll of 9 (10%) walks; the other 90% run to close the
                // gap.
                ToWalk();
            }
            else
            {
                //跑
                ToRun();
            }
        }

        // The aim is a snapshot of the player's position now; e.g. player at x 10 and wolf at x 4
        // gives preMoveX 6 until the next decision.
        if (walkType == 0)
        {
            preMoveX = 0;
            preMoveY = 0;
        }
        else
        {
            preMoveX = PeoplePlayer.instance.transform.position.x - transform.position.x;
            preMoveY = PeoplePlayer.instance.transform.position.z - transform.position.z;
        }
    }

    public void ToIdle()
    {
        anim.SetFloat(Anim.Speed, 0);
        walkType = 0;
        speed = speedNormal;

        // A standing wolf turns to face the player.
        if (PeoplePlayer.instance.transform.position.x > transform.position.x)
        {
            SetFaceRight(true);
        }
        else
        {
            SetFaceRight(false);
        }
    }

    public void ToWalk()
    {
        anim.SetFloat(Anim.Speed, 1);
        walkType = 1;
        speed = speedNormal;
    }

    /// <summary>
    /// 跑步
    /// </summary>
    void ToRun()
    {
        anim.SetFloat(Anim.Speed, 2);
        walkType = 2;
        speed = speedFast;
        // The sound plays on every run decision, so repeated runs replay it.
        SoundUtil.Play(audioSource);
    }

    /// <summary>
    /// 移动
    /// </summary>
    private void ToMove()
    {
        if (preMoveX == 0 && preMoveY == 0)
        {
            return;
        }

        // Normalising keeps the step at speed * deltaTime whatever the distance; e.g. an offset of
        // (6, 8) has length 10 and moves by (0.6, 0.8) times that step.
        float length = Mathf.Sqrt(preMoveX * preMoveX + preMoveY * preMoveY);
        if (length > 0)
        {
            //目标点和起点的 X ，Z 偏移 

            //将偏移规范化得到方向向量
            moveX = speed * Time.deltaTime * preMoveX / length;
            moveY = speed * Time.deltaTime * preMoveY / length;

            //更改朝向
            if (moveX > 0 && !faceRight)
            {
                SetFaceRight(true);
            }
            else if (moveX < 0 && faceRight)
            {
                SetFaceRight(false);
            }

            //增加动作
            if (anim.GetFloat(Anim.Speed) == 0)
            {
                ToRun();
            }
            //修改
            transform.position += new Vector3(moveX, 0, moveY);
        }
    }

    public void SetFaceRight(bool right)
    {
        faceRight = right;
        if (faceRight)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    
    private void OnCollisionEnter(Collision collision)
    {
        // Only a running wolf (walkType 2) that is still chasing hurts the player on contact;
        // idle, walking or retreating wolves bump harmlessly.
        if (walkType < 2)
        {
            return;
        }
        if (isGiveUp)
        {
            return;
        }
        if (collision.transform.tag.Equals(Tags.Player))
        {
            PeoplePlayer.instance.ToBeHurt(transform.position);
            SoundUtil.Play(audioSource);
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        if (collider.tag.Equals(Tags.Player))
        {
            // followPeople guards the entry, so a wolf adds itself to inDangerNum and followObjs
            // only once per activation.
            if (!followPeople)
            {
                followPeople = true;
                PeoplePlayer.instance.inDangerNum++;
                if (!PlaceManager.instance.followObjs.Contains(homeTag))
                {
                    PlaceManager.instance.followObjs.Add(homeTag);
                }
            }
        }
    }

    /// <summary>
    /// 这个狼不追了
    /// </summary>
    private void OutOfDanger()
    {
        // Both callers check isGiveUp first, so this runs at most once per activation.
        isGiveUp = true;
        // A disabled collider takes no part in physics until BeActive enables it again.
        capsuleColl.enabled = false;
        // The home direction is fixed at this moment; ToRun below moves the wolf along it at
        // speedFast.
        preMoveX = homePosition.x- transform.position.x;
        preMoveY = homePosition.z- transform.position.z;
        ToRun();
        PeoplePlayer.instance.inDangerNum--;
    }

    /// <summary>
    /// 狼受到伤害
    /// </summary>
    /// <param name="hitDamage"></param>
    public override void SetWolfDamage(int hitDamage,Vector3 hitPoint)
    {
        // Once retreating, the wolf ignores hits, so the loot below is added only once.
        if (isGiveUp)
        {
            return;
        }
        SoundUtil.Play(audioSource);
        damage += hitDamage;
        // e.g. hits of 2, 2 and 1 reach damageMax 5 on the third, which ends the chase.
        if (damage >= damageMax)
        {
            OutOfDanger();
            //放东西
            PlaceManager.instance.AddChangeObj(homeTag,1, wpType);
            TaskManager.instance.CheckFightSomeThing(Wuping.WolfObj,1);
        }
        else
        {
            // The wolf is pushed one impulse unit along X, away from the hit point; a hit exactly
            // level on X pushes toward -X.
            if ((transform.position - hitPoint).x > 0)
            {
                rigidBody.AddForce(new Vector3(1, 0, 0), ForceMode.Impulse);
            }
            else
            {
                rigidBody.AddForce(new Vector3(-1, 0, 0), ForceMode.Impulse);
            }
            // After a hit the wolf stops and waits 3 to 5 seconds, longer than the normal 1 to 3,
            // before deciding again.
            ToIdle();
            thinkTime = Random.Range(3f, 5f);
        }
    }
    /// <summary>
    /// Resets the chase and all timers. thinkTime goes back to 4.5 seconds before the first decision.
    /// </summary>
    public override void BeActive(Vector3 homePos)
    {
        speed = speedNormal;
        //重置数值
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed, 0);
        homePosition = homePos;
        transform.position = homePosition;
        isDie = false;
        isGiveUp = false;
        followPeople = false;
        damage = 0;
        chaseTime = 0;
        capsuleColl.enabled = true;
        // Restores the delay before the first decision.
        thinkTime = 4.5f;
        walkType = 0;
        preMoveX = 0;
        preMoveY = 0;
        //激活
        gameObject.SetActive(true);

        // The start sound plays on every activation.
        PeoplePlayer.instance.other2DSound.PlayWolfStart();
    }
    
    public override void BeHidden()
    {
        gameObject.SetActive(false);
        followPeople = false;
        // Also tells the parent BaseHomeWupi to hide.
        transform.parent.GetComponent<BaseHomeWupi>().BeHidden();
    }
}
