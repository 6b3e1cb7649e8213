/*
 * Drives a chaser that begins following the player on first contact. Every 1 to 3 seconds
 * ThinkWhatToDo picks idle, walk or run from the player's distance and whether the player has
 * fire, then aims preMoveX/preMoveY at the player. ToMove steps along that heading at the speed
 * the mode set. Running into the player hurts them, and hits add up in damage until OutOfDanger
 * turns it home. PeoplePlayer.inDangerNum is raised when following starts and lowered in
 * OutOfDanger; BeActive resets the state for reuse.
 */
using UnityEngine;

public class LiegouAI : BaseAI
{
    public Animator anim;
    public Rigidbody rigidBody;

    public Vector3 homePosition;

    public float preMoveX, preMoveY;
    public float moveX, moveY;

    bool isGiveUp = false;
    /// <summary>
    /// 0 idle, 1 walk, 2 run; only running lets a collision hurt the player.
    /// </summary>
    int walkType = 0;

    public string wolfName;

    public CapsuleCollider capsuleColl;

    int damage = 0;

    float speedNormal = Speed.wolfSpeed;
    float speed = Speed.wolfSpeed;
    float speedFast = Speed.wolfSpeed * 4;
    bool faceRight = true;

    float chaseTime = 0f;

    /// <summary>
    /// Delay before the first decision after BeActive.
    /// </summary>
    float thinkTime = 4.5f;
    int damageMax = 5;

    public AudioSource audioSource;

    void Awake()
    {
    }
    void FixedUpdate()
    {
        // Nothing happens until OnTriggerEnter sets followPeople.
        if (!followPeople)
        {
            return;
        }

        if (!isGiveUp)
        {
            chaseTime += Time.deltaTime;
        }

        // Decisions are made only when thinkTime runs out, and then again every 1 to 3 seconds; hits
        // push this out to 3 to 5 seconds.
        if (thinkTime > 0)
        {
            thinkTime -= Time.deltaTime;
            if (thinkTime <= 0)
            {
                // Once it has given up, each decision tick only checks whether the player is more
                // than 25 units away. If so, it leaves the follow list and hides; otherwise it
                // keeps running along the heading OutOfDanger set.
                if (isGiveUp)
                {
                    float playerDistance = Vector3.Distance(PeoplePlayer.instance.transform.position, this.transform.position);
                    if (playerDistance > 25)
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

                thinkTime = Random.Range(1f, 3f);
            }
        }
        if (walkType > 0)
        {
            ToMove();
        }
    }

    void ThinkWhatToDo()
    {
        // Gives up when more than 60 units from home or while the player is talking.
        if (Vector3.Distance(this.transform.position, homePosition) > 60)
        {
            OutOfDanger();
            return;
        }
        if (PeoplePlayer.instance.isTalking)
        {
            OutOfDanger();
            return;
        }
        // chaseTime counts only while chasing, so after about 100 seconds the dog gives up.
        if (chaseTime > 100)
        {
            OutOfDanger();
            return;
        }

        float distance = Vector3.Distance(PeoplePlayer.instance.transform.position, this.transform.position);
        // Below 2 units it always runs. From 2 to 4 it idles if the player has fire (lastMyFire
        // set or toolHuoba reporting fire); otherwise it runs on a roll of 6 to 9 (40%).
        if (distance < 2)
        {
            ToRun();
        }
        else if (distance < 4)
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
                ToIdle();
            }
        }
        else if (distance < 8)
        {
            // From 4 to 8: a roll of 7 to 9 idles (30%) and 5 or 6 walks (20%). A roll of 0 to 4
            // walks when fire is present, and without fire it runs 40% or idles 60%. Beyond 8 it
            // runs 90% and walks only on a 9.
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

        // The heading is the player's position at this decision and is not updated between
        // decisions, so a moving player is followed in steps.
        if (walkType == 0)
        {
            preMoveX = 0;
            preMoveY = 0;
        }
        else
        {
            preMoveX = PeoplePlayer.instance.transform.position.x - this.transform.position.x;
            preMoveY = PeoplePlayer.instance.transform.position.z - this.transform.position.z;
        }
    }

    public void ToIdle()
    {
        anim.SetFloat(Anim.Speed, 0);
        walkType = 0;
        speed = speedNormal;

        // Even when idle it turns to face the player by x position.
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
    void ToRun()
    {
        anim.SetFloat(Anim.Speed, 2);
        walkType = 2;
        // Running uses four times the normal speed; ToIdle and ToWalk set it back.
        speed = speedFast;

        SoundUtil.Play(audioSource);
    }

    void ToMove()
    {
        if (preMoveX == 0 && preMoveY == 0)
        {
            return;
        }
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

    void OnCollisionEnter(Collision collision)
    {
        // Only a running, still-chasing body hurts the player, with one hurt and one sound per
        // contact.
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

    void OnTriggerEnter(Collider collider)
    {
        if (collider.isTrigger)
        {
            return;
        }
        // Following starts once, and followObjs gets homeTag without duplicates.
        if (collider.tag.Equals(Tags.Player) && !followPeople)
        {
            followPeople = true;
            
            PeoplePlayer.instance.inDangerNum++;
            if (!PlaceManager.instance.followObjs.Contains(homeTag))
            {
                PlaceManager.instance.followObjs.Add(homeTag);
            }
        }
    }

    void OutOfDanger()
    {
        // isGiveUp keeps ThinkWhatToDo and SetWolfDamage from calling this again, so inDangerNum
        // drops once per chase; disabling the capsule collider ends body contact through it.
        isGiveUp = true;
        capsuleColl.enabled = false;
        preMoveX = homePosition.x - this.transform.position.x;
        preMoveY = homePosition.z - this.transform.position.z;
        ToRun();

        PeoplePlayer.instance.inDangerNum--;
    }
    public override void SetWolfDamage(int hitDamage, Vector3 hitPoint)
    {
        if (isGiveUp)
        {
            return;
        }
        SoundUtil.Play(audioSource);
        damage += hitDamage;
        // Hits add up: 2, 2 and then 1 reach damageMax 5 on the third hit, which ends the chase
        // and records it against homeTag and the task list.
        if (damage >= damageMax)
        {
            OutOfDanger();

            PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);

            TaskManager.instance.CheckFightSomeThing(Wuping.LiegouObj, 1);
        }
        else
        {
            // A lesser hit gives an impulse of 1 along x away from the hit point, makes it idle
            // and holds off the next decision for 3 to 5 seconds.
            if ((this.transform.position - hitPoint).x > 0)
            {
                rigidBody.AddForce(new Vector3(1, 0, 0), ForceMode.Impulse);
            }
            else
            {
                rigidBody.AddForce(new Vector3(-1, 0, 0), ForceMode.Impulse);
            }
            ToIdle();
            thinkTime = Random.Range(3f, 5f);
        }
    }

    public override void BeActive(Vector3 homePos)
    {
        speed = speedNormal;
        anim.SetBool(Anim.DoDie, false);
        anim.SetFloat(Anim.Speed, 0);
        homePosition = homePos;
        this.transform.position = homePosition;
        isDie = false;
        isGiveUp = false;
        followPeople = false;
        damage = 0;
        chaseTime = 0;
        thinkTime = 4.5f;
        walkType = 0;
        preMoveX = 0;
        preMoveY = 0;
        capsuleColl.enabled = true;
        this.gameObject.SetActive(true);

        PeoplePlayer.instance.other2DSound.PlayLiegouStart();
    }
    public override void BeHidden()
    {
        this.gameObject.SetActive(false);
        followPeople = false;
        // Hiding also hides the parent's BaseHomeWupi, so the parent must carry that component.
        transform.parent.GetComponent<BaseHomeWupi>().BeHidden();
    }
}
