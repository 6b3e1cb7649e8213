/*
 * Respawns this home's animal. When that animal enters while alive and fleeing, SetGone hides it.
 * FixedUpdate then counts down and reactivates it.
 */
using UnityEngine;

public class YezixieHome : BaseHome {

	public GameObject frog;
	private string matchYezixieName;

	private float yezixieGoneTime = AnimalRetTime.TuziTime;

	void Awake(){
		// The name joins this object's hash code and the animal kind, so only the animal linked
		// here passes the check in OnTriggerEnter.
		matchYezixieName = gameObject.GetHashCode() + "_" + Animals.Yezixie.ToString ();
		frog.GetComponent<BaseAI> ().animName = matchYezixieName;
	}

	void FixedUpdate () {
		if (!frogGone)
			return;
		yezixieGoneTime -= Time.deltaTime;
		if (yezixieGoneTime <= 0) {
			frog.SetActive (true);
			frogGone = false;
		}

	}

	void OnTriggerEnter(Collider collider){
		if(collider.isTrigger)
			return;
		if (collider.tag.Equals (Tags.Tuzi) && matchYezixieName.Equals(collider.gameObject.GetComponent<BaseAI> ().animName)) {
			if (collider.gameObject.GetComponent<BaseAI> ().isDie)
				return;
			if(!collider.gameObject.GetComponent<BaseAI> ().ifDanger)
				return;
			frogGone = true;
			yezixieGoneTime = AnimalRetTime.TuziTime;
			collider.gameObject.GetComponent<BaseAI> ().SetGone ();
		}
	}
}
