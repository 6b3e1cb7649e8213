/*
 * Drives one animal that wanders near homePosition, runs back home once alarmed, and can be killed
 * and then picked up. Each physics tick, FixedUpdate first picks a heading. IdleWalk rolls a
 * random offset on a timer while the animal is calm; once BeDanger has run, DangerWalk re-aims at
 * home every two seconds instead. ToMove then turns the stored offset into a fixed-length step. A
 * SijiaosheHome whose name matches calls SetGone when the alarmed animal arrives, which hides it
 * until the home reactivates it. BeDie freezes the body in place; BeCatch or BeActive turns it
 * back into a live, calm animal at home.
 */
using UnityEngine;

/// <summary>
/// 四角蛙AI
/// </summary>
public class SijiaosheAI : BaseAI {

    public Animator anim;

    public Vector3 homePosition;

    /// <summary>
    /// Swapped between speedNormal and speedDanger (twice as fast) by BeDanger, SetGone, BeCatch
    /// and BeActive; ToMove reads it on every tick.
    /// </summary>
    public float speed = Speed.SijiaosheSpeed;
    private float speedNormal = Speed.SijiaosheSpeed;
    private float speedDanger = Speed.SijiaosheSpeed*2;

    /// <summary>
    /// Heading offset on the ground plane: preMoveX runs along world X and preMoveY along world Z.
    /// ToMove uses only its direction, and both zero means stand still.
    /// </summary>
    public float preMoveX = 0;
    public float preMoveY = 0;

    /// <summary>
    /// Seconds left before the next heading is chosen, shared by IdleWalk and DangerWalk; BeDanger
    /// zeroes it so the run home starts on the next tick.
    /// </summary>
    private float idleWalkTime = 0;

    private bool faceRight = true;

    public float moveX;
    public float moveY;
    
    private void Awake()
    {
    }

    void FixedUpdate()
    {
        // A dead animal picks no heading and does not move; it only waits to be picked up.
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
        // Runs after the heading is chosen so that the step uses this tick's offset.
        ToMove();
    }

    public void ToIdle()
    {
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
            // The offset is the whole vector to home, recomputed every two seconds, so the path
            // bends back if the animal drifts. ToMove normalises it, so the distance to home does
            // not change the speed.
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
            // Random.Range(0, 10) yields 0 to 9, so the values 6 to 9 give a 40% chance of no
            // movement on this axis.
            if (Random.Range(0, 10) > 5)
            {
                preMoveX = 0;
            }
            else
            {
                // Beyond five units from home on an axis, the heading on that axis points straight
                // back; e.g. 7 units east of home gives preMoveX = -10. Within five units it is
                // random in [-10, 10].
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

            // Both axes are still only when both rolls hit the zero branch, about 16% of the time.
            // The animal then rests ten seconds; otherwise it walks the new heading for one
            // second.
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

        // Length used to normalise the offset; e.g. an offset of (3, 4) has length 5, so the step
        // is speed * deltaTime times (0.6, 0.8). The zero offset was excluded above.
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
                // Flipping the X scale mirrors the model; faceRight keeps the scale from being
                // rewritten on every tick.
                SetFaceRight(true);
            }
            else if (moveX < 0 && faceRight)
            {
                SetFaceRight(false);
            }

            //增加动作
            if (anim.GetFloat(Anim.Speed) == 0)
            {
                // Starts the running animation only on the first moving tick after a rest, since
                // ToIdle and BeActive are what set the speed parameter back to 0.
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
        // Only an alarmed animal can vanish at home; a calm one that wanders in is left alone. The
        // position is reset after deactivation so it reappears at home when reactivated.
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
        // Trigger volumes are skipped so only solid colliders of the player or predators count.
        if (collider.isTrigger)
        {
            return;
        }
        // A living animal is alarmed by the player; a dead one instead shows the pickup buttons
        // until the player leaves.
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
        else if (collider.tag.Equals(Tags.Wolf)||Tags.DaEyu.Equals(collider.tag))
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
        // Zeroing the timer makes DangerWalk aim at home on the next tick instead of finishing the
        // current idle leg.
        idleWalkTime = 0;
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
        // Setting isDie makes FixedUpdate return early, so the body stays where it fell.
        anim.SetBool(Anim.DoDie,true);
        isDie = true;
        //消失
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);

        //发送死亡通知
        CheckCatchDieType(dieType,Wuping.SijiaosheObj);
        
    }

    /// <summary>
    /// A true result from CheckPackIsFull is treated as a full pack: a message is shown and
    /// nothing is picked up. Otherwise the state is reset before the item is added, so the next
    /// activation starts alive at home.
    /// </summary>
    public override void BeCatch()
    {
        //检测背包是否足够
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            // Returns before touching any state, so the body remains for another pickup attempt.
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
        transform.position = homePosition;
        //加入物品
        //增加物品
        HandWupingManager.instance.AddHandThing(Wuping.SijiaosheObj, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.SijiaosheObj,1);
        //检测任务
        TaskManager.instance.CheckGetSomeThing(Wuping.SijiaosheObj, 1);
        // Plays only after the item has been added and the task check made.
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
    }

    /// <summary>
    /// Undoes everything that BeDie, BeDanger and SetGone may have changed, then places the animal
    /// at the given home before turning it on.
    /// </summary>
    public override void BeActive(Vector3 homePos)
    {
        buttons.SetActive(false);
        speed = speedNormal;
        //重置数值
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed,0);
        // Home comes from the caller, so the same animal object can be reused at a different home.
        homePosition = homePos;
        transform.position = homePosition;
        isDie = false;
        ifDanger = false;
        //激活
        gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        gameObject.SetActive(false);
    }
}
