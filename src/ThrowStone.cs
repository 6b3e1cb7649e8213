/*
 * Flies a thrown stone along the same gravity arc as the arrow, then rolls it along the ground
 * before ending the throw. SetStoneEnable normalises the aim and activates the object. On first
 * reaching y 0, FixedUpdate either ends the throw at once in water or snaps the stone to the
 * ground, plays a landing sound and starts it rolling. Rolling slows horizontal power to zero,
 * after which a break roll either spawns a broken stone or hands the spot to
 * ThrowManager.ShowStone. OnTriggerEnter damages wolves, catches some animals and drives two
 * tutorial steps, but is ignored while rolling.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThrowStone : MonoBehaviour {

    public Transform childSprite;
    public Transform shadowSprite;
    public SpriteRenderer shadowSr;
    private float xPower;
    private float yPower;
    private bool inWater = false;
    /// <summary>
    /// True while the stone rolls on the ground; it also blocks every trigger reaction.
    /// </summary>
    private bool gunStart = false;
    /// <summary>
    /// Set when the stone catches an animal, which raises its break chance.
    /// </summary>
    private bool beTarget = false;

    public List<int> lastSeaEnterHashCode = new List<int>();

    /// <summary>
    /// Stones use the base power, two thirds of the arrow's.
    /// </summary>
    private float myPower = Constants.MyPower;
    private float stoneSpeed = Speed.StoneSpeed;

    void Awake() {
    }

    void FixedUpdate() {
        if (transform.position.y <= 0) {
            // gunStart marks the rolling phase; xPower decays by 10 per second toward zero, and
            // rolling ends once it crosses zero (at once for a stone with none, thrown straight up).
            if (gunStart) {
                if (xPower >= 0) {
                    // Losing 10 per second, a stone that lands with xPower 3 rolls for 0.3 seconds
                    // while slowing down.
                    xPower -= Time.deltaTime * 10;
                    if (xPower <= 0) {
                        gunStart = false;
                    }
                } else if (xPower < 0) {
                    xPower += Time.deltaTime * 10;
                    if (xPower >= 0) {
                        gunStart = false;
                    }
                }
                // Rolling moves only along x; y stays at 0.
                Vector3 dePos = new Vector3(stoneSpeed * xPower * Time.deltaTime, 0, 0);
                transform.position += dePos;
                if (!gunStart) {
                    // A threshold of 85 on 0 to 99 breaks the stone 14 times in 100, and 40 after
                    // a catch breaks it 59 times in 100. There is no break in water or at
                    // gameLevel 0.
                    int percent = 85;
                    if (beTarget) {
                        percent = 40;
                    }
                    if (!inWater && UnityEngine.Random.Range(0, 100) > percent && GameData.gameLevel > 0) {
                        GameObject brokenObj = PrefabUtil.ProducePrefab("Prefab/Build/BrokenStone");
                        brokenObj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                        LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.StoneIsBroken));
                    } else {
                        ThrowManager.instance.ShowStone(new Vector3(transform.position.x, 0, transform.position.z), inWater);
                    }
                    // The player's facing is reset before the object deactivates and returns to
                    // its local origin.
                    PeoplePlayer.instance.ToResetShootFaceRight();
                    this.gameObject.SetActive(false);
                    transform.localPosition = initLocalPos;
                }
            } else {
                // A stone landing in water ends on the spot, with no roll and no break roll.
                if (inWater) {
                    ThrowManager.instance.ShowStone(new Vector3(transform.position.x, 0, transform.position.z), inWater);
                    this.gameObject.SetActive(false);
                    transform.localPosition = initLocalPos;
                } else {
                    // Clamps y to exactly 0 so the next step takes the ground branch. The sprites
                    // are set to fixed offsets because ToTruePos is no longer applied on the
                    // ground.
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                    shadowSprite.localPosition = new Vector3(0, 0, 0);
                    childSprite.localPosition = new Vector3(0, 0.03f, 0.03f);
                    ThrowManager.instance.ShowThrowDownSound(transform.position);
                    gunStart = true;
                }
            }
        } else {
            // In flight the stone follows the arrow's arc and shadow fade, but never rotates.
            yPower -= Constants.Gravity * Time.deltaTime;
            Vector3 dePos = new Vector3(stoneSpeed * xPower * Time.deltaTime, stoneSpeed * yPower * Time.deltaTime, 0);
            transform.position += dePos;

            childSprite.position = ToTruePos();
            shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
            if (transform.position.y > 4) {
                shadowSr.color = new Color(1, 1, 1, 0);
            } else {
                shadowSr.color = new Color(1, 1, 1, 1 - transform.position.y * 0.25f);
            }
        }

    }

    private Vector3 ToTruePos() {
        return new Vector3(transform.position.x, transform.position.y / 2, transform.position.z + transform.position.y / 2);
    }



    public void SetStoneEnable(float x, float y) {
        lastSeaEnterHashCode.Clear();
        float totalDistance = Mathf.Sqrt(x * x + y * y);
        // A direction of (3, 4) gives 0.6 and 0.8 of myPower; it must have nonzero length.
        xPower = myPower * x / totalDistance;
        yPower = myPower * y / totalDistance;
        transform.localPosition = initLocalPos;
        shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
        childSprite.position = ToTruePos();
        OutWater();
        // Per-throw reset, so the new throw starts in flight with one catch available.
        canHurt = true;
        gunStart = false;
        beTarget = false;
        this.gameObject.SetActive(true);
    }

    public void EnterWater() {
        shadowSr.sortingLayerName = SortingLayers.Ground.ToString();
        shadowSr.sortingOrder = -4;
        inWater = true;
    }

    public void OutWater() {
        shadowSr.sortingLayerName = SortingLayers.Ground.ToString();
        shadowSr.sortingOrder = 5;
        inWater = false;
    }

    private bool canHurt = true;
    private Vector3 initLocalPos = new Vector3(0, 0, 0);

    void OnTriggerEnter(Collider collider) {
        // A rolling stone ignores every contact, including wolves and tutorial targets.
        if (gunStart) {
            return;
        }
        if (Tags.Wolf.Equals(collider.tag) || Tags.DaEyu.Equals(collider.tag)) {
            if (!collider.isTrigger) {
                // Stones deal 1 damage to wolves and DaEyu, a third of what the arrow deals.
                collider.GetComponent<BaseAI>().SetWolfDamage(1, transform.position);
            }
        }
        if (Tags.Frog.Equals(collider.tag) || Tags.Bird.Equals(collider.tag) || Tags.Fish.Equals(collider.tag) || Tags.Tuzi.Equals(collider.tag) || Tags.Sijiaoshe.Equals(collider.tag) || Tags.Yeya.Equals(collider.tag)) {
            if (collider.isTrigger) {
                collider.GetComponent<BaseAI>().BeDanger();
            } else {
                if (canHurt && !inWater) {
                    // On dry land the stone catches Frog and Sijiaoshe once per throw. Unlike the
                    // arrow, it neither carries the animal nor slows down.
                    if (Tags.Frog.Equals(collider.tag) || Tags.Sijiaoshe.Equals(collider.tag)) {
                        DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.ToolCatchAnimal);
                        collider.GetComponent<BaseAI>().BeDie((int)ThrowThing.ThrowStone);
                        beTarget = true;
                        canHurt = false;
                    }
                    if (Tags.Tuzi.Equals(collider.tag)) {
                        LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.TheAnimalCantUseStone));
                    }
                }
                // The Yeya message has no water check.
                if (canHurt && Tags.Yeya.Equals(collider.tag)) {
                    LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.TheAnimalCantUseStone));
                }
                // At gameLevel 0, any solid Bird or Frog hit is checked against the current
                // tutorial step, whether or not a catch happened.
                if (GameData.gameLevel == 0) {
                    if (TrainManager.instance.trainStart == 9 && Tags.Bird.Equals(collider.tag)) {
                        TrainManager.instance.FinishTheTask();
                        collider.GetComponent<BirdAI>().SetTrainFlyRun();
                    }
                    if (TrainManager.instance.trainStart == 8 && Tags.Frog.Equals(collider.tag)) {
                        TrainTaskManager.instance.HideTipImage();
                    }
                }
            }
        }
    }

}
