/*
 * Flies a thrown fork along a gravity arc and ends the throw when it comes down, much as the arrow
 * does. SetZuziEnable normalises the aim and sets canHurt from the launch angle. FixedUpdate moves
 * and spins the sprite and draws the shadow. On landing it either spawns a broken fork or passes
 * the spot to ThrowManager.ShowZuzi, with a landing sound on dry ground. OnTriggerEnter damages
 * wolves and makes at most one catch per throw, choosing prey by whether the fork is in water,
 * which WaterEnter sets through EnterWater and OutWater.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Thrown fork: an arrow-like arc, but a throw more than 30 degrees above level can catch nothing at all.
/// </summary>
public class ThrowZuzi : MonoBehaviour {

    public Transform childSprite;
    public Transform shadowSprite;
    public SpriteRenderer shadowSr;
    private float xPower;
    private float yPower;
    /// <summary>
    /// Set only at launch from the angle; unlike the arrow, a catch does not clear it.
    /// </summary>
    private bool canHurt;
    /// <summary>
    /// Marks the single catch of this throw; later contacts with prey are ignored.
    /// </summary>
    private bool hasHurt;
    private float angle;

    private float myPower = Constants.MyPower;
    private float stoneSpeed = Speed.StoneSpeed;
    private bool inWater = false;
    /// <summary>
    /// The caught animal is remembered and handed to ShowZuzi, but it is not moved during flight.
    /// </summary>
    private GameObject targetObj;
    private Vector3 initLocalPos = new Vector3(0, 0, 0);
    private int throwNum = 0;
    private bool beTarget = false;

    public List<int> lastSeaEnterHashCode = new List<int>();

    void Awake() {
    }

    void FixedUpdate() {
        yPower -= Constants.Gravity * Time.deltaTime;
        Vector3 dePos = new Vector3(stoneSpeed * xPower * Time.deltaTime, stoneSpeed * yPower * Time.deltaTime, 0);

        transform.position += dePos;
        childSprite.position = ToTruePos();
        // Only throws that can catch spin; a steep throw keeps its launch rotation.
        if (canHurt) {
            angle -= Time.deltaTime * 90;
            childSprite.localRotation = Quaternion.Euler(new Vector3(45, 0, angle));
        }

        shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
        if (transform.position.y > 4) {
            shadowSr.color = new Color(1, 1, 1, 0);
        } else {
            shadowSr.color = new Color(1, 1, 1, 1 - transform.position.y * 0.25f);
        }
        // Throws that can catch end at y 0. Steep ones end at y 1 and always pass null as the
        // target, since they catch nothing.
        if (transform.position.y <= 0 && canHurt) {
            // Same odds as the arrow: 4 in 100, or 24 in 100 after a catch, from the fourth throw
            // on and never in water.
            int percent = 95;
            if (beTarget) {
                percent = 75;
            }
            if (!inWater && throwNum > 2 && UnityEngine.Random.Range(0, 100) > percent) {
                GameObject brokenObj = PrefabUtil.ProducePrefab("Prefab/Build/BrokenZuzi");
                brokenObj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ZhuchaIsBroken));
            } else {
                if (xPower >= 0) {
                    ThrowManager.instance.ShowZuzi(new Vector3(transform.position.x, 0, transform.position.z), true, inWater, targetObj);
                } else {
                    ThrowManager.instance.ShowZuzi(new Vector3(transform.position.x, 0, transform.position.z), false, inWater, targetObj);
                }
            }
            // A fork that ends in water makes no landing sound.
            if (!inWater) {
                ThrowManager.instance.ShowThrowDownSound(transform.position);
            }
            this.gameObject.SetActive(false);
            transform.localPosition = initLocalPos;
            // throwNum carries over between throws because SetZuziEnable never resets it.
            throwNum++;
            PeoplePlayer.instance.ToResetShootFaceRight();
        }
        if (transform.position.y <= 1 && !canHurt) {
            int percent = 95;
            if (beTarget) {
                percent = 75;
            }
            if (!inWater && throwNum > 2 && UnityEngine.Random.Range(0, 100) > percent) {
                GameObject brokenObj = PrefabUtil.ProducePrefab("Prefab/Build/BrokenZuzi");
                brokenObj.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ZhuchaIsBroken));
            } else {
                if (xPower >= 0) {
                    ThrowManager.instance.ShowZuzi(new Vector3(transform.position.x, 0, transform.position.z), true, inWater, null);
                } else {
                    ThrowManager.instance.ShowZuzi(new Vector3(transform.position.x, 0, transform.position.z), false, inWater, null);
                }
            }
            if (!inWater) {
                ThrowManager.instance.ShowThrowDownSound(transform.position);
            }
            this.gameObject.SetActive(false);
            transform.localPosition = initLocalPos;
            throwNum++;
            PeoplePlayer.instance.ToResetShootFaceRight();
        }
    }



    private Vector3 ToTruePos() {
        return new Vector3(transform.position.x, transform.position.y / 2, transform.position.z + transform.position.y / 2);
    }

    /// <summary>
    /// Level throws give 180 and each degree above level adds one, so 30 degrees up gives 210, the
    /// catch limit.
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

    public void SetZuziEnable(float x, float y) {
        lastSeaEnterHashCode.Clear();
        float totalDistance = Mathf.Sqrt(x * x + y * y);
        // A direction of (3, 4) gives 0.6 and 0.8 of myPower; it must have nonzero length.
        xPower = myPower * x / totalDistance;
        yPower = myPower * y / totalDistance;
        transform.localPosition = initLocalPos;
        shadowSprite.position = new Vector3(transform.position.x, 0, transform.position.z);
        childSprite.position = ToTruePos();
        angle = Angle360(new Vector3(xPower, yPower, 0));
        // Throws more than 30 degrees above level (angles above 210) show a warning and cannot catch anything.
        if (angle > 210) {
            // The warning appears at launch, before the fork flies.
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.ThrowsBadWay));
            canHurt = false;
        } else {
            canHurt = true;
        }
        // Per-throw reset; throwNum is kept, so the break roll stays off only for this instance's
        // first three throws.
        hasHurt = false;
        beTarget = false;
        childSprite.localRotation = Quaternion.Euler(new Vector3(45, 0, angle));
        OutWater();
        targetObj = null;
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

    void OnTriggerEnter(Collider collider) {
        // Wolves and DaEyu take 3 damage per contact, even when the throw can catch nothing or has
        // already caught something.
        if (Tags.Wolf.Equals(collider.tag) || Tags.DaEyu.Equals(collider.tag)) {
            if (!collider.isTrigger) {
                collider.GetComponent<BaseAI>().SetWolfDamage(3, transform.position);
            }
        }
        if (Tags.Frog.Equals(collider.tag) || Tags.Bird.Equals(collider.tag) || Tags.Fish.Equals(collider.tag) || Tags.Tuzi.Equals(collider.tag) || Tags.Sijiaoshe.Equals(collider.tag) || Tags.Yeya.Equals(collider.tag)) {
            if (collider.isTrigger) {
                collider.GetComponent<BaseAI>().BeDanger();
            } else {
                // Returning here also skips the Sijiaoshe and Yeya message once a catch has
                // happened.
                if (hasHurt) {
                    return;
                }
                if (canHurt) {
                    // In water the fork catches Fish or Frog, and on land Frog or Tuzi; Bird is
                    // never caught.
                    if (inWater) {
                        if (Tags.Fish.Equals(collider.tag) || Tags.Frog.Equals(collider.tag)) {
                            targetObj = collider.gameObject;
                            hasHurt = true;
                            beTarget = true;
                            collider.GetComponent<BaseAI>().BeDie((int)ThrowThing.ThrowZuzi);
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.ToolCatchAnimal);
                        }
                    } else {
                        if (Tags.Frog.Equals(collider.tag) || Tags.Tuzi.Equals(collider.tag)) {
                            targetObj = collider.gameObject;
                            hasHurt = true;
                            beTarget = true;
                            collider.GetComponent<BaseAI>().BeDie((int)ThrowThing.ThrowZuzi);
                            DeyeTalkManager.instance.DeyeTalk(DeyeTalkType.ToolCatchAnimal);
                        }
                    }
                    // Sijiaoshe and Yeya only get a message, whether on land or in water.
                    if (Tags.Sijiaoshe.Equals(collider.tag) || Tags.Yeya.Equals(collider.tag)) {
                        LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.TheAnimalCantUseBabomFork));
                    }
                }
            }
        }
    }
}
