using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
	public static partial class Recipes
	{
		/// <summary>
		/// Throwing in GamePlay. The throw button (OnShootStayPressed, which is ActionManager.throwBtn: hidden until a stone, fork
		/// or bow is taken in hand) with its direction arrow. On the player: the point a throw leaves the hand from, 1 unit up,
		/// holding the flying stone, fork and arrow (each a small trigger with a kinematic Rigidbody, tagged for the water
		/// volumes), and the aim line with its dots on the ground (PeopleActionTail). ThrowManager's pools of what lands, picked
		/// up again with "PickThrowBtn" (3 stones, 2 forks, 5 arrows: what the player can carry), the water splash and the
		/// landing sound.
		/// </summary>
		static void Throwing (GameObject player, GameObject canvas)
		{
			GameObject btn = canvas.transform.Find ("OnShootStayPressed").gameObject;
			btn.AddComponent<Image> ();
			btn.GetComponent<OnShootStayPressed> ().moveArrow = (RectTransform)Picture ("MoveArrow", btn, false).transform;
			canvas.GetComponentInChildren<ActionManager> (true).throwBtn = btn;
			btn.SetActive (false);

			GameObject hand = Obj ("ThrowPoint", player);
			hand.transform.localPosition = new Vector3 (0f, 1f, 0f);
			PeopleActionTail tail = player.GetComponent<PeopleActionTail> ();
			tail.startPoint = hand.transform;
			tail.throwStone = Flying<ThrowStone> (hand, Tags.ThrowStone, (s, sprite, shadow) => {
				s.childSprite = sprite; s.shadowSprite = shadow.transform; s.shadowSr = shadow;
			});
			tail.throwZuzi = Flying<ThrowZuzi> (hand, Tags.ThrowZuzi, (s, sprite, shadow) => {
				s.childSprite = sprite; s.shadowSprite = shadow.transform; s.shadowSr = shadow;
			});
			tail.throwArrow = Flying<ThrowArrow> (hand, Tags.ThrowArrow, (s, sprite, shadow) => {
				s.childSprite = sprite; s.shadowSprite = shadow.transform; s.shadowSr = shadow;
				s.shootThing = Obj ("Tip", sprite.gameObject).transform;
			});
			GameObject line = Obj ("AimLine");
			tail.points = new Transform[30];
			tail.floorTail = new Transform[30];
			for (int i = 0; i < 30; i++) {
				tail.points [i] = Obj ("Point" + i, line).transform;
				tail.floorTail [i] = Obj ("Dot" + i, line, false).AddComponent<SpriteRenderer> ().transform;
			}

			ThrowManager pools = canvas.GetComponentInChildren<ThrowManager> (true);
			pools.stones = Landed (3, ThrowThing.ThrowStone);
			pools.zuzis = Landed (2, ThrowThing.ThrowZuzi);
			pools.arrows = Landed (5, ThrowThing.ThrowArrow);
			GameObject splash = Obj ("WaterSplash");
			pools.waterSlashSource = With (splash.AddComponent<AudioSource> (), a => a.clip = Resources.Load<AudioClip> ("Sound/WaterSlash"));
			Obj ("Drops", splash).AddComponent<ParticleSystem> ();
			Obj ("Ripple", splash).AddComponent<ParticleSystem> ();
			pools.partTran = splash.transform;
			GameObject down = Obj ("ThrowDown");
			pools.throwDownSouce = With (down.AddComponent<AudioSource> (), a => a.clip = Resources.Load<AudioClip> ("Sound/ThrowDown"));
			pools.throwDownTran = down.transform;
		}

		/// <summary>A thing in flight, hidden until thrown: its picture (drawn at half its height) and its shadow on the ground.</summary>
		static T Flying<T> (GameObject hand, string tag, System.Action<T, Transform, SpriteRenderer> set) where T : MonoBehaviour
		{
			GameObject go = Obj (tag, hand, false);
			go.tag = tag;
			With (go.AddComponent<SphereCollider> (), c => { c.radius = 0.3f; c.isTrigger = true; });
			With (go.AddComponent<Rigidbody> (), r => { r.isKinematic = true; r.useGravity = false; });
			Transform sprite = Obj ("Sprite", go).AddComponent<SpriteRenderer> ().transform;
			SpriteRenderer shadow = Obj ("Shadow", go).AddComponent<SpriteRenderer> ();
			return With (go.AddComponent<T> (), t => set (t, sprite, shadow));
		}

		/// <summary>What lands: a hidden pool of pickable things (the level's own throw stone, not counted as a level object).</summary>
		static Transform[] Landed (int n, ThrowThing thing)
		{
			Transform[] pool = new Transform[n];
			for (int i = 0; i < n; i++) {
				GameObject go = World.ThrowStone ();
				go.name = "Landed" + thing + i;
				With (go.GetComponent<BaseThrowWupi> (), t => {
					t.throwThing = thing;
					t.inFloor = false;
					t.targetPos = Obj ("TargetPos", go).transform;
				});
				go.SetActive (false);
				pool [i] = go.transform;
			}
			return pool;
		}
	}
}
