/*
 * Trigger ring around a FireWupi parent. When the player enters while that fire can cook and no
 * action 4 or 5 is pending, it stores the fire and its hash code on PeoplePlayer and asks
 * BuildManager to recount icons. On exit it clears both, unless action 4 is pending or another
 * fire was stored since.
 */
using UnityEngine;

public class FireCicleEnity : MonoBehaviour {

	void OnTriggerEnter (Collider collider) {
		if(!transform.parent.GetComponent<FireWupi>().CanCook()){
			return;
		}

		if(PeoplePlayer.instance.willDoneAction == 4 ||
			PeoplePlayer.instance.willDoneAction == 5){
			return;
		}

		if(Tags.Player.Equals(collider.tag)){
			EnterFireCircle();
		}
	}

	public void EnterFireCircle(){
		PeoplePlayer.instance.lastMyFireHashCode = transform.parent.GetHashCode();
		PeoplePlayer.instance.lastMyFire = transform.parent.GetComponent<FireWupi>();
		BuildManager.instance.ReCountCailiaoIconsByKnife();
	}

	void OnTriggerExit(Collider collider){
		if(PeoplePlayer.instance.willDoneAction == 4){
			return;
		}
		if(Tags.Player.Equals(collider.tag) && PeoplePlayer.instance.lastMyFireHashCode == transform.parent.GetHashCode()){
			PeoplePlayer.instance.lastMyFireHashCode = 0;
			PeoplePlayer.instance.lastMyFire = null;
			BuildManager.instance.ReCountCailiaoIconsByKnife();
		}
	}
}
