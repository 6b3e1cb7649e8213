/*
 * Hostile animal that starts chasing once the player's solid collider enters its trigger. It then
 * decides every 1 to 3 seconds (the first time after 4.5) whether to idle, walk or run toward the
 * player, and it hurts the player only by touching while running. It gives up and runs home if it
 * strays more than 20 units from home, the player is talking, the chase passes 100 seconds, or it
 * takes 5 damage; after that it hides once the player is more than 25 units away. Starting a chase
 * adds one to PeoplePlayer.inDangerNum and giving up takes one away.
 */
using UnityEngine;

public class DaeyuAI : BaseAI
{
    public Animator anim;
    public Rigidbody rigidBody;
    public Vector3 homePosition ;
    public float preMoveX ;
    public float preMoveY ;
    public float moveX ;
    public float moveY ;
    /// <summary>
    /// Set once the chase is abandoned; from then on the animal only heads home and cannot hurt or
    /// be hurt.
    /// </summary>
    private bool isGiveUp = false;
    /// <summary>
    /// 0 idle, 1 walk, 2 run; only running hurts the player in OnCollisionEnter.
    /// </summary>
    private int walkType = 0;    
    public string wolfName;
    public CapsuleCollider capsuleColl;
    private int damage = 0;
    /// <summary>
    /// Counts only while chasing; passing 100 seconds ends the chase at the next decision.
    /// </summary>
    private float chaseTime = 0f;

    private float speed = Speed.DaeyuSpeed;
    private float speedNormal = Speed.DaeyuSpeed;
    private float speedFast = Speed.DaeyuSpeed*4;

    private bool faceRight = true;
    private float thinkTime = 4.5f;
    /// <summary>
    /// Damage at or above this total makes the animal give up.
    /// </summary>
    private int damageMax = 5;

    public AudioSource audioSource;

    public SpriteRenderer frogShadow;
    public SpriteRenderer[] spriteRenders;
    private bool inWater = false;

	void Awake()
	{
			
	}	

	void FixedUpdate()
	{
        // Nothing moves or thinks until the player has triggered the chase.
        if (!followPeople)
        {
            return;
        }
        if (!isGiveUp)
        {
            chaseTime += Time.deltaTime;
        }
        // When the countdown crosses zero, a decision is made and the timer restarts at 1 to 3
        // seconds. SetWolfDamage can also refill it with a longer stun.
        if (thinkTime > 0f)
        {
            thinkTime -= Time.deltaTime;
            if (thinkTime <= 0f)
            {
                if (isGiveUp)
                {
                    float playerDistance = Vector3.Distance(PeoplePlayer.instance.transform.position, transform.position);
                    // A retreating animal hides only when the player is more than 25 units away,
                    // and it also leaves PlaceManager's follow list.
                    if (playerDistance > 25f)
                    {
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
                thinkTime = Random.Range(1f,3f);
            } 
        }              
        // ToMove runs every physics step for walk or run, along the direction stored at the last
        // decision.
        if (walkType > 0)
        {
            ToMove();
        }
	}

    private void ThinkWhatToDo()
    {
        // Each of these three checks abandons the chase.
        if (Vector3.Distance(transform.position, homePosition) > 20f)
        {
            OutOfDanger();
            return;
        }
        if (PeoplePlayer.instance.isTalking)
        {
            OutOfDanger();
            return;
        }
        if (chaseTime > 100f)
        {
            OutOfDanger();
            return;
        }
        // Under 2 units it always runs. From 2 to 4 it runs 40% of the time when the player has no
        // fire and torch, and idles otherwise. From 4 to 8, rolls 7 to 9 (30%) idle, 5 to 6 (20%)
        // walk, and 0 to 4 act like the 2-to-4 band but walk instead of running when there is
        // fire. Beyond 8 it walks on a 9 (10%) and otherwise runs.
        float distance = Vector3.Distance(PeoplePlayer.instance.transform.position, transform.position);
        if (distance < 2f)
        {
            ToRun();
        }
        else if (distance < 4f)
        {
            if (PeoplePlayer.instance.lastMyFire == null && !ToolManager.instance.toolHuoba.IfHuobaFire())
            {
                if (Random.Range(0,10)>5)
                {
                    ToRun();
                }
                else
                {
                ToIdle();
                }
            }
            else
            {
                ToIdle();
            }
        }
        else if (distance < 8f)
        {
            int random = Random.Range(0, 10);
            if (random > 6)
            {
                ToIdle();
            }
            else if (random > 4)
            {
                ToWalk();
            }
            else
            {
                if (PeoplePlayer.instance.lastMyFire == null && !ToolManager.instance.toolHuoba.IfHuobaFire())
                {
                    if (Random.Range(0, 10) > 5)
                    {
                        ToRun();
                    }
                    else
                    {
                        ToIdle();
                    }
                }
                else
                {
                    ToWalk();
                }
            }
        }
        else
        {
            if (Random.Range(0, 10) > 8)
            {
                ToWalk();
            }
            else
            {
                ToRun();
            }
        }
        // The heading toward the player is taken once per decision, not every frame, so the animal
        // keeps going toward where the player was. Its length doesn't matter, because ToMove
        // normalizes it.
        if (walkType == 0)
        {
            preMoveX = 0f;
            preMoveY = 0f;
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
        // An idle animal turns to face the player.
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

    private void ToRun()
    {
        anim.SetFloat(Anim.Speed, 2);
        walkType = 2;
        speed = speedFast;
        // The sound plays each time a run starts, with a splash if the animal is in water.
        SoundUtil.Play(audioSource);
        if (inWater)
        {
            ThrowManager.instance.ShowWaterSplash(transform.position);
        }
    }

    private void ToMove()
    {
        if (preMoveX == 0f && preMoveY == 0f)
        {
            return;
        }
        // The heading is normalized to one step of speed·deltaTime. For example, (3, 4) has length
        // 5 and gives a step of speed·dt·(0.6, 0.8).
        float length = Mathf.Sqrt(preMoveX * preMoveX + preMoveY * preMoveY);
        if (length > 0f)
        {
            moveX = speed * Time.deltaTime * preMoveX / length;
            moveY = speed * Time.deltaTime * preMoveY / length;
            if (moveX > 0f && faceRight == false)
            {
                SetFaceRight(true);
            }
            else if (moveX < 0f && faceRight == true)
            {
                SetFaceRight(false);
            }
            // Moving while the animator shows idle switches to a full run, which also sets
            // walkType 2 and the fast speed.
            if (anim.GetFloat(Anim.Speed) == 0f)
            {
                ToRun();
            }
            // Position is set directly on the x-z plane rather than through the rigidbody.
            transform.position = transform.position + new Vector3(moveX,0f,moveY);
        }
    }

    public void SetFaceRight(bool right)
    {
        faceRight = right;
        if (faceRight)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // A hit only counts while the animal is running and still chasing.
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
            if (inWater)
            {
                ThrowManager.instance.ShowWaterSplash(transform.position);
            }
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        // The followPeople check makes the danger counter go up only once per chase.
        if (collider.tag.Equals(Tags.Player) && followPeople == false)
        {
            followPeople = true;
            PeoplePlayer.instance.inDangerNum += 1;
            if (!PlaceManager.instance.followObjs.Contains(homeTag))
            {
                PlaceManager.instance.followObjs.Add(homeTag);
            }
        }
    }

    private void OutOfDanger()
    {
        // With its capsule collider off, the animal can't block or be touched while it runs home.
        // Each chase reaches this point only once, because both callers skip an animal that has
        // already given up, so inDangerNum goes down once per increment.
        isGiveUp = true;
        capsuleColl.enabled = false;
        preMoveX = homePosition.x - transform.position.x;
        preMoveY = homePosition.z - transform.position.z;
        ToRun();
        PeoplePlayer.instance.inDangerNum -= 1;
    }

    public override void SetWolfDamage(int hitDamage, Vector3 hitPoint)
    {
        if (isGiveUp)
        {
            return;
        }
        SoundUtil.Play(audioSource);
        // Damage adds up across hits. For example, hits of 2 and 2 total 4, which gives a
        // knockback; a third hit of 2 makes 6, which reaches 5, so the animal gives up and is
        // credited.
        damage += hitDamage;
        if (damage >= damageMax)
        {
            OutOfDanger();            
            PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);       
            TaskManager.instance.CheckFightSomeThing(Wuping.DaeyuObj, 1);
        }
        else
        {
            // A unit impulse pushes the animal along x, away from the hit point.
            if ((transform.position - hitPoint).x > 0f){
                rigidBody.AddForce(new Vector3(1f, 0f, 0f), ForceMode.Impulse);
            }
            else
            {
                rigidBody.AddForce(new Vector3(-1f, 0f, 0f), ForceMode.Impulse);
            }
            ToIdle();
            // The animal is stunned at idle for 6 to 8 seconds before its next decision.
            thinkTime = Random.Range(6f, 8f);
        }
    }

    /// <summary>
    /// Resets every piece of chase, damage and timer state, so the animal can start a new chase
    /// from homePos.
    /// </summary>
    public override void BeActive(Vector3 homePos)
    {
        speed = speedNormal;
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed, 0);
        homePosition = homePos;
        transform.position = homePosition;
        lastSeaEnterHashCode.Clear();
        // OutWater restores the normal sorting in case the animal was hidden while in water.
        OutWater();
        isDie = false;
        isGiveUp = false;
        followPeople = false;
        damage = 0;
        chaseTime = 0f;
        thinkTime = 4.5f;
        walkType = 0;
        preMoveX = 0f;
        preMoveY = 0f;
        capsuleColl.enabled = true;

        gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        gameObject.SetActive(false);        
        followPeople = false;
        // Hiding also hides the BaseHomeWupi on the parent.
        transform.parent.GetComponent<BaseHomeWupi>().BeHidden();
    }

    public override void EnterWater()
    {
        // In water the sprites move to the Ground layer at order -4, with the shadow at -5 beneath
        // them.
        frogShadow.sortingOrder = -5;     
        for (int i=0;i<spriteRenders.Length;i++)
        {
            spriteRenders[i].sortingLayerName = SortingLayers.Ground.ToString();
            spriteRenders[i].sortingOrder = -4;
        }
        inWater = true;
    }

    public override void OutWater()
    {
        frogShadow.sortingOrder = 5;
        for (int i = 0; i < spriteRenders.Length; i++)
        {
            spriteRenders[i].sortingLayerName = SortingLayers.Default.ToString();
            spriteRenders[i].sortingOrder = 0;
        }
        inWater = false;
    }
}
