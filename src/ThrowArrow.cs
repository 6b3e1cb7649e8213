/*
 * Flies a thrown arrow along a gravity arc and ends the throw when it comes down. SetArrowEnable
 * normalises the aim, picks the landing rule from the launch angle and activates the object.
 * FixedUpdate then moves it each physics step and draws its sprite and ground shadow. On landing
 * it either spawns a broken arrow or hands the spot to ThrowManager.ShowArrow, then deactivates.
 * OnTriggerEnter damages or catches animals in flight, and a caught animal is dragged along with
 * shootThing until landing; WaterEnter sets inWater through EnterWater and OutWater, which changes
 * the shadow's sort order and what can be caught.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThrowArrow : MonoBehaviour {

    public Transform childSprite;
    public Transform shadowSprite;
    public SpriteRenderer shadowSr;
    private float xPower;
    private float yPower;
    private bool toHigh;
    private float angle;

    /// <summary>
    /// Arrows launch with 1.5 times the base power that thrown stones use.
    /// </summary>
    private float myPower = Constants.MyPower * 1.5f;
    private float stoneSpeed = Speed.StoneSpeed;
    private bool inWater = false;
    private GameObject targetObj;
    private Vector3 initLocalPos = new Vector3(0, 0, 0);

    public Transform shootThing;
    /// <summary>
    /// Counts finished throws and is never reset by SetArrowEnable. The break roll needs it above
    /// 2, so the first three throws of this instance never break.
    /// </summary>
    private int throwNum = 0;
    /// <summary>
    /// Set when this throw catches an animal; it raises the break chance on landing.
    /// </summary>
    private bool beTarget = false;
    private bool canHurt = true;
    public List<int> lastSeaEnterHashCode = new List<int>();

    void Awake() {
    }

    void FixedUpdate() {
        // Gravity lowers vertical power before each move, and both powers are scaled by
        // stoneSpeed: power 2 with stoneSpeed 3 moves 6 units per second.
        yPower -= Constants.Gravity * Time.deltaTime;
        Vector3 dePos = new Vector3(stoneSpeed * xPower * Time.deltaTime, stoneSpeed * yPower * Time.deltaTime, 0);

        transform.position += dePos;
        // The logical position keeps height in y; the visible sprite is placed by ToTruePos while
        // the shadow stays on the ground below.
        childSprite.position = ToTruePos();
        // Throws up to 30 degrees above level tumble; a steeper one keeps its launch rotation.
        if (toHigh) {
            // Spins 90 degrees per second by lowering the z angle.
            angle -= Time.deltaTime * 90;
            childSprite.localRotation = Quaternion.Euler(new Vector3(45, 0, angle));
        }

        shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
        // The shadow fades with height: at y 2 alpha is 0.5, and from y 4 up it is invisible.
        if (transform.position.y > 4) {
            shadowSr.color = new Color(1, 1, 1, 0);
        } else {
            shadowSr.color = new Color(1, 1, 1, 1 - transform.position.y * 0.25f);
        }
        if (targetObj != null) {
            // A caught animal is moved to shootThing every step, so it rides with the arrow.
            targetObj.transform.position = shootThing.position;
        }
        // Throws up to 30 degrees above level land at y <= 0; steeper ones end at y <= 1 below,
        // when they come back down to the launch height.
        if (transform.position.y <= 0 && toHigh) {
            // Random.Range(0, 100) returns 0 to 99, so a threshold of 95 breaks the arrow 4 times
            // in 100, and 75 after a catch breaks it 24 times in 100. There is no roll in water or
            // before the fourth throw.
            int percent = 95;
            if (beTarget) {
                percent = 75;
            }
            if (!inWater && throwNum > 2 && UnityEngine.Random.Range(0, 100) > percent) {
                GameObject brokenObj = PrefabUtil.ProducePrefab("Prefab/Build/BrokenJian");
                brokenObj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ArrowIsBroken));
            } else {
                // ShowArrow is told whether horizontal power is zero or positive, along with the
                // ground spot, the water state and any caught animal.
                if (xPower >= 0) {
                    ThrowManager.instance.ShowArrow(new Vector3(transform.position.x, 0, transform.position.z), true, inWater, targetObj);
                } else {
                    ThrowManager.instance.ShowArrow(new Vector3(transform.position.x, 0, transform.position.z), false, inWater, targetObj);
                }
            }
            if (targetObj != null) {
                // The carried animal is dropped onto the ground plane at y 0.
                targetObj.transform.position = new Vector3(targetObj.transform.position.x, 0, targetObj.transform.position.z);
            }
            // Deactivating stops FixedUpdate. The local position is reset only after ShowArrow has
            // already received the landing spot.
            this.gameObject.SetActive(false);
            transform.localPosition = initLocalPos;
            throwNum++;
            PeoplePlayer.instance.ToResetShootFaceRight();
        }
        // Steep throws repeat the landing steps above unchanged, including the break roll and
        // dropping the carried animal.
        if (transform.position.y <= 1 && !toHigh) {
            int percent = 95;
            if (beTarget) {
                percent = 75;
            }
            if (!inWater && throwNum > 2 && UnityEngine.Random.Range(0, 100) > percent) {
                GameObject brokenObj = PrefabUtil.ProducePrefab("Prefab/Build/BrokenJian");
                brokenObj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ArrowIsBroken));
            } else {
                if (xPower >= 0) {
                    ThrowManager.instance.ShowArrow(new Vector3(transform.position.x, 0, transform.position.z), true, inWater, targetObj);
                } else {
                    ThrowManager.instance.ShowArrow(new Vector3(transform.position.x, 0, transform.position.z), false, inWater, targetObj);
                }
            }
            if (targetObj != null) {
                targetObj.transform.position = new Vector3(targetObj.transform.position.x, 0, targetObj.transform.position.z);
            }
            this.gameObject.SetActive(false);
            transform.localPosition = initLocalPos;
            throwNum++;
            PeoplePlayer.instance.ToResetShootFaceRight();
        }
    }



    private Vector3 ToTruePos() {
        // Splits height between screen y and depth: x 2, height 4, z 0 draws at (2, 2, 2).
        return new Vector3(transform.position.x, transform.position.y / 2, transform.position.z + transform.position.y / 2);
    }

    /// <summary>
    /// Maps a direction to the sprite's z angle, with level at 180. Each degree above level adds
    /// one and each degree below subtracts one, so (1, 1) gives 225, straight up gives 270 and
    /// straight down gives 90.
    /// </summary>
    private float Angle360(Vector3 to) {
        if (to.x > 0) {
            if (to.y < 0) {
                return -Vector3.Angle(new Vector3(1, 0, 0), to) + 180;
            }
            return Vector3.Angle(new Vector3(1, 0, 0), to) + 180;
        }
        if (to.y < 0) {
            return -Vector3.Angle(new Vector3(-1, 0, 0), to) + 180;
        }
        return Vector3.Angle(new Vector3(-1, 0, 0), to) + 180;
    }

    public void SetArrowEnable(float x, float y) {
        // Cleared on each launch so the new throw starts with an empty list.
        lastSeaEnterHashCode.Clear();
        // Only the direction of x and y matters, and it must have nonzero length: (3, 4) has
        // length 5 and gives 0.6 and 0.8 of myPower.
        float totalDistance = Mathf.Sqrt(x * x + y * y);
        xPower = myPower * x / totalDistance;
        yPower = myPower * y / totalDistance;
        // Resets to the parent-relative origin first, because the shadow and sprite are then
        // placed from the new world position.
        transform.localPosition = initLocalPos;
        shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
        childSprite.position = ToTruePos();
        angle = Angle360(new Vector3(xPower, yPower, 0));
        // Angles above 210 are throws more than 30 degrees above level, which then use the
        // height-1 landing rule and no spin.
        if (angle > 210) {
            toHigh = false;
        } else {
            toHigh = true;
        }
        // Per-throw reset: one catch is allowed again and there is no target. OutWater restores
        // the dry shadow order even if the last throw ended in water.
        canHurt = true;
        beTarget = false;
        childSprite.localRotation = Quaternion.Euler(new Vector3(45, 0, angle));
        OutWater();
        targetObj = null;
        // Activating last means FixedUpdate runs only once powers, angle and landing rule are set.
        this.gameObject.SetActive(true);
    }

    public void EnterWater() {
        // Both water methods keep the Ground layer and only swap sort order, -4 in water and 5
        // out, so the shadow sorts further back while in water.
        shadowSr.sortingLayerName = SortingLayers.Ground.ToString();
        shadowSr.sortingOrder = -4;
        inWater = true;
    }

    public void OutWater() {
        shadowSr.sortingLayerName = SortingLayers.Ground.ToString();
        shadowSr.sortingOrder = 5;
        inWater = false;
    }

    void OnTriggerEnter(Collider collider) {
        // Solid Wolf and DaEyu colliders take 3 damage from the arrow's position on every contact,
        // whether or not the arrow has already caught something.
        if (Tags.Wolf.Equals(collider.tag) || Tags.DaEyu.Equals(collider.tag)) {
            if (!collider.isTrigger) {
                collider.GetComponent<BaseAI>().SetWolfDamage(3, transform.position);
            }
        }
        if (Tags.Frog.Equals(collider.tag) || Tags.Bird.Equals(collider.tag) || Tags.Fish.Equals(collider.tag) || Tags.Tuzi.Equals(collider.tag) || Tags.Sijiaoshe.Equals(collider.tag) || Tags.Yeya.Equals(collider.tag)) {
            // An animal's trigger collider only warns it through BeDanger; the catch rules below
            // apply to its solid collider.
            if (collider.isTrigger) {
                collider.GetComponent<BaseAI>().BeDanger();
            } else {
                // On dry land, Frog, Bird and Tuzi can be caught once per throw. Fish is never
                // caught by the arrow, and Sijiaoshe only gets a message.
                if (canHurt && !inWater) {
                    if (Tags.Frog.Equals(collider.tag) || Tags.Bird.Equals(collider.tag) || Tags.Tuzi.Equals(collider.tag)) {
                        targetObj = collider.gameObject;
                        collider.GetComponent<BaseAI>().BeDie((int)ThrowThing.ThrowArrow);
                        DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.ToolCatchAnimal);
                        canHurt = false;
                        beTarget = true;
                        // Halving both powers slows the arrow after a catch, so it falls shorter
                        // while carrying the animal.
                        xPower /= 2;
                        yPower /= 2;
                    }
                    if (Tags.Sijiaoshe.Equals(collider.tag)) {
                        LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.TheAnimalCantUseArrow));
                    }
                }
                // Yeya skips the water check, so it can be caught in water too.
                if (canHurt && Tags.Yeya.Equals(collider.tag)) {
                    targetObj = collider.gameObject;
                    collider.GetComponent<BaseAI>().BeDie((int)ThrowThing.ThrowArrow);
                    DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.ToolCatchAnimal);
                    canHurt = false;
                    beTarget = true;
                    xPower /= 2;
                    yPower /= 2;
                }
            }
        }
    }
}
