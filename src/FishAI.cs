/*
 * Fish that wanders around a center point on the x-z plane, picking a new heading every 1 or 3
 * seconds and steering back when it drifts more than distance away on an axis. A player touching
 * its trigger, or a call to BeDanger, doubles its speed for 5 seconds. Death stops all movement
 * and credits place and quest counters through fishType, and catching it moves it into the pack.
 * EnterWater and OutWater switch its colliders and sprites, so it is visible and solid only in
 * water.
 */
using UnityEngine;

public class FishAI : BaseAI
{    
    /// <summary>
    /// Starts at the spawn position in Awake and is replaced by homePos in BeActive.
    /// </summary>
    private Vector3 centerPos;
    /// <summary>
    /// Seconds of fast, fleeing movement left; zero means calm.
    /// </summary>
    private float dangerTime;
    private float preMoveX;
    private float preMoveY;
    /// <summary>
    /// Time until IdleWalk picks a new heading; setting it to zero forces a new pick on the next
    /// step.
    /// </summary>
    private float idleWalkTime;
    public float moveX;
    public float moveY;
    public TweenRotation[] tweenRotations;
    public SpriteRenderer[] body;
    public SpriteRenderer shadow;
    private SphereCollider spCollider;
    private CapsuleCollider caCollider;
    /// <summary>
    /// Picks what is credited and added to the pack, and whether the crayfish rotation tweens run.
    /// </summary>
    public Wuping fishType;

    private float speed = Speed.FishSpeed;
    private float speedNormal = Speed.FishSpeed;
    private float speedDanger = Speed.FishSpeed * 2;

    /// <summary>
    /// Largest offset from centerPos, per axis, before the fish is steered back.
    /// </summary>
    public float distance = 1f;
    private bool faceRight = true;

	
	void Awake()
	{
        centerPos = transform.position;
        spCollider = GetComponent<SphereCollider>();
        caCollider = GetComponent<CapsuleCollider>();
	}

	void FixedUpdate()
	{
        // A dead fish stops moving and its danger timer freezes.
        if (isDie)
        {
            return;
        }
        if (dangerTime > 0f)
        {
            dangerTime -= Time.deltaTime;
            // When danger runs out, the fish returns to normal speed.
            if (dangerTime <= 0f)
            {
                speed = speedNormal;
                ifDanger = false;
                dangerTime = 0f;
            }
        }

        // IdleWalk may choose a new heading first, and ToMove applies it in the same step.
        IdleWalk();
        ToMove();
	}

    private void ToMove()
    {
        if (preMoveX == 0f && preMoveY == 0f)
        {
            return;
        }
        // The heading is normalized. For example, preMove (10, 0) moves speed·dt along +x; (6, 8)
        // gives speed·dt·(0.6, 0.8).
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
            transform.position = transform.position + new Vector3(moveX, 0f, moveY);
        }
    }

    private void IdleWalk()
    {
        if (idleWalkTime > 0f)
        {
            idleWalkTime -= Time.deltaTime;
        }
        else
        {
            // On each axis, rolls of 6 to 9 (40%) stop. Otherwise a fish beyond distance is sent
            // back: with distance 1 and x 1.5 past center, preMoveX is -10. Inside the range, the
            // heading is random.
            if (Random.Range(0, 10) > 5)
            {
                preMoveX = 0f;
            }
            else if (transform.position.x - centerPos.x > distance)
            {
                preMoveX = -10f;
            }
            else if (transform.position.x - centerPos.x < -distance)
            {
                preMoveX = 10f;
            }
            else
            {
                preMoveX = Random.Range(-10f, 10f);
            }
            if (Random.Range(0, 10) > 5)
            {
                preMoveY = 0f;
            }
            else if (transform.position.z - centerPos.z > distance)
            {
                preMoveY = -10f;
            }
            else if (transform.position.z - centerPos.z < -distance)
            {
                preMoveY = 10f;
            }
            else 
            {
                preMoveY = Random.Range(-10f, 10f);
            }
            moveX = preMoveX;
            moveY = preMoveY;
            // A full stop is held for 3 seconds, except in danger; any movement, or any pick made
            // in danger, is re-rolled after 1 second.
            if (preMoveX == 0f && preMoveY == 0f && !ifDanger)
            {
                idleWalkTime = 3f;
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
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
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
            if (isDie)
            {
                buttons.SetActive(true);
            }
            else
            {                
                // The player's touch has the same effect as BeDanger: an immediate new heading at
                // double speed for 5 seconds.
                idleWalkTime = 0f;
                ifDanger = true;
                dangerTime = 5f;
                speed = speedDanger;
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

    public override void EnterWater()
    {
        // In water the capsule becomes solid, the sphere collider is on and all sprites show.
        caCollider.isTrigger = false;
        spCollider.enabled = true;
        for (int i=0;i<body.Length;i++)
        {
            body[i].enabled = true;
        }
        shadow.enabled = true;
    }

    public override void OutWater()
    {
        // Out of water the capsule only triggers, the sphere is off and the fish is invisible.
        caCollider.isTrigger = true;
        spCollider.enabled = false;
        for (int i = 0; i < body.Length; i++)
        {
            body[i].enabled = false;
        }
        shadow.enabled = false;
    }

    public override void BeDanger()
    {
        idleWalkTime = 0f;
        ifDanger = true;
        dangerTime = 5f;
        speed = speedDanger;
    }

    public override void BeDie(int dieType)
    {
        // A carcass keeps its collider: a second hit counts nothing again.
        if (isDie)
        {
            return;
        }
        isDie = true;
        // Only the crayfish type stops its rotation tweens on death.
        if (Wuping.DalongxiaFresh.Equals(fishType))
        {
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].enabled = false;
            }
        }
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);
        CheckCatchDieType(dieType, fishType);
    }

    public override void BeCatch()
    {
        // A true result from CheckPackIsFull means the package is full; the fish stays where it
        // is.
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        HandWupingManager.instance.AddHandThing(fishType, 1);
        LookDetailNewManager.instance.GetOneWuping(fishType, 1);
        TaskManager.instance.CheckGetSomeThing(fishType, 1);
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
        buttons.SetActive(false);
        gameObject.SetActive(false);
    }

    public override void BeActive(Vector3 homePos)
    {
        // Reactivation resets position, death and danger flags and speed, puts the fish back in
        // water and restarts the crayfish tweens.
        buttons.SetActive(false);
        speed = speedNormal;
        centerPos = homePos;
        isDie = false;
        ifDanger = false;
        transform.position = centerPos;
        lastSeaEnterHashCode.Clear();
        EnterWater();
        if (Wuping.DalongxiaFresh.Equals(fishType))
        {
            for (int i = 0; i < tweenRotations.Length; i++)
            {
                tweenRotations[i].enabled = true;
            }
        }        
        gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        gameObject.SetActive(false);
    }
}
