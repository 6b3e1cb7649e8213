/*
 * Drives one animal that wanders around homePosition, bolts home when alarmed, and becomes a
 * pickup when killed. It plays its AudioSource on alarm and each time it rests. FixedUpdate calls
 * IdleWalk, which rolls random headings, or DangerWalk, which re-aims at home every two seconds.
 * ToMove then applies a normalised step. TuziHome calls SetGone once the alarmed animal arrives
 * there and reactivates it later. BeDie freezes the body and shrinks yujingCircle; BeCatch and
 * BeActive restore a live, calm animal.
 */
using UnityEngine;

/// <summary>
/// 兔子AI
/// </summary>
public class TuziAI : BaseAI {

    public Animator anim;

    public Vector3 homePosition;

    public float speed = Speed.TuziSpeed;
    private float speedNormal = Speed.TuziSpeed;
    /// <summary>
    /// The alarmed speed is double the normal one; BeDanger sets it, and SetGone, BeCatch and
    /// BeActive put it back.
    /// </summary>
    private float speedDanger = Speed.TuziSpeed * 2;

    /// <summary>
    /// Heading on the ground plane: X is world X and Y stands for world Z. ToMove uses only the
    /// direction.
    /// </summary>
    public float preMoveX = 0;
    public float preMoveY = 0;

    /// <summary>
    /// Countdown in seconds to the next heading. IdleWalk sets 10 after a rest and 1 after a move;
    /// DangerWalk sets 2.
    /// </summary>
    private float idleWalkTime = 0;

    private bool faceRight = true;

    public float moveX;
    public float moveY;

    private AudioSource audioSource;

    //移动范围
    public SphereCollider yujingCircle;
    
    private void Awake()
    {
        // Cached once here; ToIdle and BeDanger play it.
        audioSource = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // A dead body stays where it fell until BeCatch or BeActive resets it.
        if (isDie)
        {
            return;
        }

        if(!ifDanger)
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
        // Sounds every time the animal stops to rest, as well as on alarm.
        SoundUtil.Play(audioSource);
        anim.SetFloat(Anim.Speed,0);
    }

    /// <summary>
    /// 跑步
    /// </summary>
    void ToRun()
    {
        anim.SetFloat(Anim.Speed, 1);
    }

    /// <summary>
    /// 危险状态走路
    /// </summary>
    void DangerWalk()
    {
        if (idleWalkTime > 0)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            // The aim is the whole offset to home. Since ToMove normalises it, an animal 30 units
            // out and one 3 units out run at the same speed.
            preMoveX = homePosition.x- transform.position.x;
            preMoveY = homePosition.z- transform.position.z;
            idleWalkTime = 2f;
        }
    }

    /// <summary>
    /// 待机状态走路
    /// </summary>
    void IdleWalk()
    {
        if (idleWalkTime > 0)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            
            // An integer roll of 6 to 9 out of 0 to 9 freezes this axis, a 40% chance.
            if (Random.Range(0, 10) > 5)
            {
                preMoveX = 0;
            }
            else
            {
                // Past five units from home, the axis heading points back at full strength; e.g. 6
                // units west of home gives x - home.x = -6, so preMoveX = 10. Within five units it
                // is random.
                if (transform.position.x - homePosition.x > 5)
                {
                    preMoveX = -10;
                }
                else if (transform.position.x - homePosition.x < -5)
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
                if (transform.position.z - homePosition.z > 5)
                {
                    preMoveY = -10;
                }
                else if (transform.position.z - homePosition.z < -5)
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

            // The animal rests only when both axes rolled zero; ten seconds then pass before the
            // next roll.
            if (preMoveX == 0&&preMoveY==0)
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

    /// <summary>
    /// 移动
    /// </summary>
    private void ToMove()
    {
        if (preMoveX == 0 && preMoveY == 0)
        {
            return;
        }

        // e.g. an offset of (-10, 0) has length 10, giving a step of speed * deltaTime straight
        // along -X, and the model turns left.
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
                // The running animation is started only when the animator's speed reads 0, which
                // ToIdle and BeActive set.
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

    public override void SetGone()
    {
        // Only an alarmed animal vanishes; its position is reset after deactivation so it
        // reappears at home.
        if (ifDanger)
        {
            ifDanger = false;
            speed = speedNormal;
            gameObject.SetActive(false);
            //重生
            transform.position = homePosition;
        }
    }
    
    private void OnTriggerEnter(Collider collider)
    {
        // Trigger volumes are ignored so only solid bodies count.
        if (collider.isTrigger)
        {
            return;
        }
        // The player alarms a living animal or shows the pickup buttons on a dead one. Predators
        // alarm only a living animal, so a carcass is never put back into danger.
        if (collider.tag.Equals(Tags.Player))
        {
            //是人
            if (isDie)
            {
                //死亡则可以捡起
                buttons.SetActive(true);
            }
            else
            {
                BeDanger();
            }
        }
        else if (!isDie && (collider.tag.Equals(Tags.Wolf)||Tags.DaEyu.Equals(collider.tag)))
        {
            //是狼
            BeDanger();
        }
    }
    
    private void OnTriggerExit(Collider collider)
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
        // Clearing idleWalkTime lets DangerWalk aim at home on the very next tick.
        idleWalkTime = 0;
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
        // isDie makes FixedUpdate return early, so the body stops moving.
        anim.SetBool(Anim.DoDie,true);
        isDie = true;
        //消失
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);

        //发送死亡通知
        CheckCatchDieType(dieType,Wuping.TuziObj);
        // The sphere shrinks from its live radius of 1.8 to 0.5 while dead; BeActive sets 1.8
        // again.
        yujingCircle.radius = 0.5f;
    }

    /// <summary>
    /// A true result from CheckPackIsFull is treated as a full pack: nothing is picked up.
    /// Otherwise the state is reset before the item is added.
    /// </summary>
    public override void BeCatch()
    {
        //检测背包是否足够
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            // Returns with no state changed, so the body can be picked up later.
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        //隐藏按钮
        buttons.SetActive(false);
        //设置非激活
        gameObject.SetActive(false);
        //重置数值
        anim.SetBool(Anim.DoDie, false);
        isDie = false;
        ifDanger = false;
        speed = speedNormal;
        // The reset happens before the item is granted, so the next activation starts alive and
        // calm at home.
        transform.position = homePosition;
        //加入物品
        //增加物品
        HandWupingManager.instance.AddHandThing(Wuping.TuziObj, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.TuziObj,1);
        //检测任务
        TaskManager.instance.CheckGetSomeThing(Wuping.TuziObj, 1);
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
    }

    public override void BeActive(Vector3 homePos)
    {
        buttons.SetActive(false);
        speed = speedNormal;
        //重置数值
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed,0);
        homePosition = homePos;
        transform.position = homePosition;
        isDie = false;
        ifDanger = false;
        // Restores the sphere that BeDie shrank.
        yujingCircle.radius = 1.8f;
        //激活
        gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        // Only deactivates; the remaining state is reset by the next BeActive.
        gameObject.SetActive(false);
    }
}
