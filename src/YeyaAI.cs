/*
 * Runs a bird that paddles around centerPos, takes off when the player comes near, and lies as a
 * pickup when killed. Player entry starts a short random delay, dangerTime. When it runs out,
 * BeDanger switches to flight, and FixedUpdate moves the bird up and sideways for two seconds
 * (dangerLastTime) before hiding it. While calm, IdleWalk picks headings on a timer and ToMove
 * steps along them. BeDie moves the sprites to the ground layer and shrinks the sphere collider;
 * BeActive undoes all of it.
 */
using UnityEngine;

/// <summary>
/// 野鸭AI
/// </summary>
public class YeyaAI : BaseAI {

    public Animator anim;

    /// <summary>
    /// Centre of the paddling area; taken from the placed position in Awake and replaced by
    /// BeActive.
    /// </summary>
    private Vector3 centerPos;

    private float speed = Speed.YeyaSpeed;
    private float speedNormal = Speed.YeyaSpeed;
    /// <summary>
    /// Flight speed is ten times the paddling speed.
    /// </summary>
    private float speedDanger = Speed.YeyaSpeed * 10;

    /// <summary>
    /// Delay before take-off, counted down in FixedUpdate; 0 means none is pending.
    /// </summary>
    private float dangerTime = 0;
    
    /// <summary>
    /// Flight time left; when it reaches 0 the bird hides.
    /// </summary>
    private float dangerLastTime = 0;

    private float preMoveX = 0;
    private float preMoveY = 0;

    /// <summary>
    /// Half-width of the paddling area around centerPos on both X and Z.
    /// </summary>
    public float distance = 1;
    private float idleWalkTime = 0;

    private bool faceRight = true;

    public float moveX;
    public float moveY;

    public SpriteRenderer[] body;
    public SpriteRenderer shadow;

    private SphereCollider spCollider;
    private CapsuleCollider caCollider;

    public Wuping fishType;

    public AudioClip yeyaIdleClip;
    public AudioClip yeyaFlyClip;

    private AudioSource audioSource;
    
    void Awake()
    {
        centerPos = transform.position;
        spCollider = GetComponent<SphereCollider>();
        caCollider = GetComponent<CapsuleCollider>();
        audioSource = GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        if (isDie)
        {
            return;
        }
        if (dangerTime > 0)
        {
            dangerTime -= Time.deltaTime;
            if (dangerTime <= 0)
            {
                // After the random 0.1 to 0.5 second delay set on player entry, the bird takes
                // off.
                BeDanger();
            }
        }

        if (ifDanger)
        {
            if (faceRight)
            {
                // Flight climbs in world Y at half the sideways rate; e.g. with speed * deltaTime
                // of 0.2, each tick moves 0.2 sideways and 0.1 up. The side follows faceRight at
                // take-off.
                transform.position += new Vector3(speed*Time.deltaTime, speed*Time.deltaTime/2, 0);
            }
            else
            {
                transform.position += new Vector3(-speed*Time.deltaTime, speed*Time.deltaTime/2, 0);
            }
            if (dangerLastTime > 0)
            {
                dangerLastTime -= Time.deltaTime;
                if (dangerLastTime <= 0)
                {
                    // Hiding ends the flight; only BeActive brings the bird back.
                    BeHidden();
                    dangerLastTime = 0;
                }
            }
        }
        else
        {
            IdleWalk();
            ToMove();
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
            
            //修改
            transform.position += new Vector3(moveX, 0, moveY);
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
            if (Random.Range(0, 10) > 5)
            {
                preMoveX = 0;
            }
            else
            {
                // With distance 1, a bird 1.5 units east of centre gets preMoveX = -10; inside the
                // area the heading is random.
                if (transform.position.x - centerPos.x > distance)
                {
                    preMoveX = -10;
                }
                else if (transform.position.x - centerPos.x < -distance)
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
                if (transform.position.z - centerPos.z > distance)
                {
                    preMoveY = -10;
                }
                else if (transform.position.z - centerPos.z < -distance)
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

            // When both axes rolled 0, the bird rests three seconds and plays its idle call;
            // otherwise it moves for one second.
            if (preMoveX == 0&&preMoveY==0&&!ifDanger)
            {
                idleWalkTime = 3f;
                audioSource.clip = yeyaIdleClip;
                SoundUtil.Play(audioSource);
            }
            else
            {
                idleWalkTime = 1f;
            }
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
    
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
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
                // Cancels the current leg and arms the take-off delay. A dead bird instead shows
                // the pickup buttons.
                idleWalkTime = 0;
                dangerTime = Random.Range(0.1f, 0.5f);
            }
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
        speed = speedDanger;
        ifDanger = true;
        // Clearing dangerTime stops FixedUpdate from calling BeDanger again; two seconds of flight
        // follow.
        dangerTime = 0;
        dangerLastTime = 2;
        // The shadow stays hidden until BeActive turns it back on.
        shadow.gameObject.SetActive(false);
        anim.SetBool(Anim.DoFly, true);
        audioSource.clip = yeyaFlyClip;
        SoundUtil.PlayLoop(audioSource);
        ThrowManager.instance.ShowWaterSplash(transform.position);
    }

    public override void BeDie(int dieType)
    {
        // A carcass keeps its collider: a second hit counts nothing again.
        if (isDie)
        {
            return;
        }
        isDie = true;
        anim.SetBool(Anim.DoDie,true);
        // The sphere shrinks from its live radius of 2.4 to 0.4; BeActive restores 2.4.
        spCollider.radius = 0.4f;
        //消失
        for (int i = 0; i < body.Length; i++)
        {
            // Sprites move to the Ground layer at order -4; BeActive puts them back on Default at
            // 0.
            body[i].sortingLayerName = SortingLayers.Ground.ToString();
            body[i].sortingOrder = -4;
        }
        
        // Silences any idle call or flight loop that is still playing.
        SoundUtil.Stop(audioSource);
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);
        //发送死亡通知
        CheckCatchDieType(dieType,fishType);
        
    }

    /// <summary>
    /// A true result from CheckPackIsFull is treated as a full pack. Unlike the frog and rabbit,
    /// no state is reset here; BeActive resets it.
    /// </summary>
    public override void BeCatch()
    {
        //检测背包是否足够
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        //加入物品
        //增加物品
        HandWupingManager.instance.AddHandThing(fishType, 1);
        LookDetailNewManager.instance.GetOneWuping(fishType,1);
        //检测任务
        TaskManager.instance.CheckGetSomeThing(fishType, 1);
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
        //隐藏按钮
        buttons.SetActive(false);
        //设置非激活
        gameObject.SetActive(false);
    }

    public override void BeActive(Vector3 homePos)
    {
        buttons.SetActive(false);
        speed = speedNormal;
        centerPos = homePos;
        isDie = false;
        ifDanger = false;
        transform.position = centerPos;
        dangerTime = 0;
        dangerLastTime = 0;
        anim.SetBool(Anim.DoFly, false);
        anim.SetBool(Anim.DoDie, false);
        for (int i = 0; i < body.Length; i++)
        {
            body[i].sortingLayerName = SortingLayers.Default.ToString();
            body[i].sortingOrder = 0;
        }

        shadow.gameObject.SetActive(true);
        // Restores the live sphere radius that BeDie shrank.
        spCollider.radius = 2.4f;
        //激活
        gameObject.SetActive(true);
        audioSource.clip = yeyaIdleClip;
        // An idle call plays each time the bird appears.
        SoundUtil.Play(audioSource);
    }

    public override void BeHidden()
    {
        gameObject.SetActive(false);
    }
}
