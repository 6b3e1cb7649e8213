/*
 * Bird that hops between perch points given by BeActiveFlyPoint, flying to a neighbouring point
 * every 8 to 12 seconds, or almost at once when BeDanger runs. Its root transform moves in world
 * space, and SyncSpritePos turns its height into a lowered, depth-shifted body sprite and a fading
 * shadow. Killing it marks it dead and credits place and quest counters; touching the carcass
 * shows buttons, and BeCatch moves it into the pack. On level 0 it skips perches and only flies
 * off after SetTrainFlyRun, switching itself off three seconds later.
 */
using UnityEngine;
using System.Collections;

public class BirdAI : BaseAI
{
    public Animator anim;
    public Vector3[] flyPoints;
    public Transform birdBody;
    public Transform shadowBody;
    public SpriteRenderer shadowSprite;
    /// <summary>
    /// Index into flyPoints of the current or target perch; ChangePos moves it by one step at a
    /// time.
    /// </summary>
    private int currentPosId = 0;
    private bool flying = false;
    /// <summary>
    /// The first flight starts after 10 seconds; later waits are reset to 8 to 12 seconds by
    /// ChangePos.
    /// </summary>
    private float idleTime = 10f;
    private float birdSpeed = Speed.BirdSpeed;

    private bool trainFlyRun = false;

    private AudioSource audioSource ;
    public AudioClip birdNormalClip;
    public AudioClip birdHurtClip;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        if (GameData.gameLevel == 0)
        {
            SyncSpritePos();
        }
    }

    void FixedUpdate()
    {
        // On level 0 the bird only flies off after SetTrainFlyRun, straight toward a fixed point,
        // and skips the perch logic; its shadow and body still follow its height.
        if (GameData.gameLevel == 0)
        {
            if (trainFlyRun)
            {
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(100f,10f,0f), Time.deltaTime * birdSpeed);
                SyncSpritePos();
            }
            return;
        }
        // At least two points are needed, because ChangePos always steps from index 0 to index 1.
        if (!isDie && flyPoints != null && flyPoints.Length >1 )
        {
            // The idle timer keeps counting during a flight, so a danger call can pick a new
            // target mid-air.
            idleTime -= Time.deltaTime;
            if (idleTime <= 0f)
            {
                ChangePos();
            }
            
            if (flying)
            {
                transform.position = Vector3.MoveTowards(transform.position, flyPoints[currentPosId], Time.deltaTime * birdSpeed);
                // Within 0.1 units the bird snaps onto the perch, stops the fly animation and
                // waits out idleTime.
                if (Vector3.Distance(transform.position, flyPoints[currentPosId]) < 0.1f)
                {
                    transform.position = flyPoints[currentPosId];
                    anim.SetBool(Anim.DoFly, false);
                    flying = false;
                }
            }
        }
        SyncSpritePos();
    }

    private void ChangePos()
    {
        // The ends of the list always turn back. In the middle, Random.Range(0,10) gives 0 to 9,
        // so 6 to 9 (40%) step forward and 0 to 5 (60%) step back.
        if (currentPosId == 0)
        {
            currentPosId ++;
        }
        else if (currentPosId >= flyPoints.Length - 1)
        {
            currentPosId --;
        }
        else
        {
            if (Random.Range(0,10)>5)
            {
                currentPosId ++;
            }
            else
            {
                currentPosId --;
            }
        }
        idleTime = Random.Range(8f, 12f);
        anim.SetBool(Anim.DoFly, true);
        flying = true;
        // The bird faces the target's x before it starts flying.
        if (flyPoints[currentPosId].x >= transform.position.x)
        {
            SetFaceRight(true);
        }
        else
        {
            SetFaceRight(false);
        }
        audioSource.clip = birdNormalClip;
        SoundUtil.Play(audioSource);
    }

    public void SetFaceRight(bool right)
    {
        if (right)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

    private void SyncSpritePos()
    {        
        // Moves the shadow down by the bird's height.
        shadowBody.localPosition = new Vector3(0f, -transform.position.y, 0f);
        // The body is drawn at half the height and pushed back in z by the same half. For example,
        // y = 4 puts it at y 2 and z + 2.
        birdBody.position = new Vector3(transform.position.x, transform.position.y / 2f, transform.position.z + transform.position.y / 2f);
        // Shadow alpha is 1 - 0.25·y: fully opaque at y 0, 0.5 at y 2 and invisible from y 4. The
        // branch stops the value from going negative above 4.
        if (transform.position.y > 4f)
        {
            shadowSprite.color = new Color(1f, 1f, 1f, 0f);
        }
        else
        {
            shadowSprite.color = new Color(1f, 1f, 1f, 1 - transform.position.y * 0.25f);            
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        // Only solid colliders count; other trigger volumes are ignored.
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
            if (isDie)
            {
                buttons.SetActive(false);
            }
            
        }
    }

	public override void BeDanger()
    {
        // A near-zero idle time makes the next FixedUpdate fly to the next perch almost at once.
        idleTime = Random.Range(0.1f, 0.4f);
    }

    public override void BeDie(int dieType)
    {        
        // A carcass keeps its collider: a second hit counts nothing again.
        if (isDie)
        {
            return;
        }
        isDie = true;
        anim.SetBool(Anim.DoDie, true);
        PlaceManager.instance.AddChangeObj(homeTag, 1, wpType);
        CheckCatchDieType(dieType, Wuping.BirdObject);

        audioSource.clip = birdHurtClip;
        SoundUtil.Play(audioSource);
    }

    public override void BeCatch()
    {
        // CheckPackIsFull returning true is treated as a full package; the bird stays on the
        // ground.
        if (HandWupingManager.instance.CheckPackIsFull(1))
        {
            LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            return;
        }
        HandWupingManager.instance.AddHandThing(Wuping.BirdObject, 1);
        LookDetailNewManager.instance.GetOneWuping(Wuping.BirdObject, 1);
        TaskManager.instance.CheckGetSomeThing(Wuping.BirdObject, 1);
        // The buttons are hidden before the bird is switched off, so they don't stay on screen.
        buttons.SetActive(false);
        gameObject.SetActive(false);
        PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
    }

    public override void BeActiveFlyPoint(Vector3[] points)
    {
        // An empty array is ignored, and the bird keeps its previous state.
        if (points.Length < 1)
        {
            return;
        }
        buttons.SetActive(false);
        // Reactivation resets death and restarts at the first perch, placing the sprites before
        // the object becomes visible.
        isDie = false;
        anim.SetBool(Anim.DoDie, false);
        flyPoints = points;
        currentPosId = 0;
        transform.position = flyPoints[0];
        SyncSpritePos();
        gameObject.SetActive(true);
    }

    public override void BeHidden()
    {
        gameObject.SetActive(false);
    }

    public void SetTrainFlyRun()
    {
        // Works only on level 0, where FixedUpdate reads trainFlyRun.
        if (GameData.gameLevel > 0)
        {
            return;
        }
        audioSource.clip = birdNormalClip;
        SoundUtil.Play(audioSource);
        trainFlyRun = true;
        anim.SetBool(Anim.DoFly, true);
        // For three seconds FixedUpdate moves the bird toward (100, 10, 0), then the coroutine
        // disables it.
        StartCoroutine(SetDisable());
    }

    IEnumerator SetDisable()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }
}
