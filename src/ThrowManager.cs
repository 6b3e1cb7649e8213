/*
 * Pools thrown objects of three kinds (stones, zuzis, arrows) and places one where a throw lands,
 * and also plays water splash and landing sounds at a position. Each Show method activates the
 * first inactive pool entry. When none is free, it moves the active entry farthest from the
 * landing point, so the pool size caps how many stay visible.
 */
using UnityEngine;

public class ThrowManager : MonoBehaviour {
	public static ThrowManager instance;
	public Transform[] stones;
	public Transform[] zuzis;
	public Transform[] arrows;
	public Transform partTran;
	/// <summary>
	/// Cached once in Awake from partTran and its children, so ShowWaterSplash replays them without
	/// searching.
	/// </summary>
	private ParticleSystem[] partis;
	public AudioSource waterSlashSource;
	public AudioSource throwDownSouce;
	public Transform throwDownTran;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
		partis = partTran.GetComponentsInChildren<ParticleSystem> ();
	}

	/// <summary>
	/// Each pool needs at least one entry, because the fallback uses index 0 when no free entry is
	/// found. If every entry sits at the landing point, all distances are 0 and index 0 is reused.
	/// </summary>
	public void ShowStone(Vector3 pos, bool inWater){
		int farthestIndex = 0;
		float maxDistance = 0;
		for (int i = 0; i < stones.Length; i++) {
			if (!stones [i].gameObject.activeSelf) {
				stones[i].position = pos;
				stones [i].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
				stones [i].gameObject.SetActive (true);
				if (inWater) {
					ShowWaterSplash (pos);
				}
				PeoplePlayer.instance.ToResetShootFaceRight ();
				return;
			} else {
				// Distances of busy entries matter only for the fallback; a free entry found later
				// in the loop still returns first.
				if (Vector3.Distance (pos, stones [i].position) > maxDistance) {
					maxDistance = Vector3.Distance (pos, stones [i].position);
					farthestIndex = i;
				}
			}
		}
		stones[farthestIndex].position = pos;
		stones [farthestIndex].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
		if (inWater) {
			ShowWaterSplash (pos);
		}
	}

	/// <summary>
	/// Works like ShowStone, but also mirrors the object on x for a left throw (scale -1) and
	/// passes the target to it.
	/// </summary>
	public void ShowZuzi(Vector3 pos, bool isRight, bool inWater, GameObject target){
		int farthestIndex = 0;
		float maxDistance = 0;
		for (int i = 0; i < zuzis.Length; i++) {
			if (!zuzis [i].gameObject.activeSelf) {
				if (isRight) {
					zuzis [i].localScale = new Vector3 (1, 1, 1);
				} else {
					zuzis [i].localScale = new Vector3 (-1, 1, 1);
				}
				zuzis[i].position = pos;
				zuzis [i].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
				zuzis [i].gameObject.SetActive (true);
				zuzis [i].GetComponent<BaseThrowWupi> ().SetThrowTarget (target);
				if (inWater) {
					ShowWaterSplash (pos);
				}
				return;
			} else {
				if (Vector3.Distance (pos, zuzis [i].position) > maxDistance) {
					maxDistance = Vector3.Distance (pos, zuzis [i].position);
					farthestIndex = i;
				}
			}
		}
		zuzis[farthestIndex].position = pos;
		zuzis [farthestIndex].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
		zuzis [farthestIndex].GetComponent<BaseThrowWupi> ().SetThrowTarget (target);
		if (isRight) {
			zuzis [farthestIndex].localScale = new Vector3 (1, 1, 1);
		} else {
			zuzis [farthestIndex].localScale = new Vector3 (-1, 1, 1);
		}
		if (inWater) {
			ShowWaterSplash (pos);
		}
	}

	public void ShowArrow(Vector3 pos, bool isRight, bool inWater, GameObject target){
		int farthestIndex = 0;
		float maxDistance = 0;
		for (int i = 0; i < arrows.Length; i++) {
			if (!arrows [i].gameObject.activeSelf) {
				if (isRight) {
					arrows [i].localScale = new Vector3 (1, 1, 1);
				} else {
					arrows [i].localScale = new Vector3 (-1, 1, 1);
				}
				arrows[i].position = pos;
				arrows [i].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
				arrows [i].gameObject.SetActive (true);
				arrows [i].GetComponent<BaseThrowWupi> ().SetThrowTarget (target);
				if (inWater) {
					ShowWaterSplash (pos);
				}
				return;
			} else {
				if (Vector3.Distance (pos, arrows [i].position) > maxDistance) {
					maxDistance = Vector3.Distance (pos, arrows [i].position);
					farthestIndex = i;
				}
			}
		}
		arrows[farthestIndex].position = pos;
		arrows [farthestIndex].GetComponent<BaseThrowWupi> ().EndThrow (inWater);
		arrows [farthestIndex].GetComponent<BaseThrowWupi> ().SetThrowTarget (target);
		if (isRight) {
			arrows [farthestIndex].localScale = new Vector3 (1, 1, 1);
		} else {
			arrows [farthestIndex].localScale = new Vector3 (-1, 1, 1);
		}
		if (inWater) {
			ShowWaterSplash (pos);
		}
	}

	/// <summary>
	/// One shared particle group is moved to pos and replayed for every splash.
	/// </summary>
	public void ShowWaterSplash(Vector3 pos){
		SoundUtil.Play (waterSlashSource);
		partTran.position = pos;
		for (int i = 0; i < partis.Length; i++) {
			partis [i].Play ();
		}
	}

	public void ShowThrowDownSound(Vector3 pos){
		// The source's transform is moved first so the sound plays from the landing point.
		throwDownTran.position = pos;
		SoundUtil.Play (throwDownSouce);
	}
}
