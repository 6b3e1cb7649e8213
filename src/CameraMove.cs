/*
 * Each physics step, eases the camera toward a point one unit above the player. While isShooting
 * is set, that point also moves one unit toward the side the player faces.
 */
using UnityEngine;
using System.Collections;

public class CameraMove : MonoBehaviour {

	public Transform player;

	private PeoplePlayer basePlayer;

	public bool isShooting = false;

	public static CameraMove instance;

	private float speed = 2.5f;

	void Awake () {
		basePlayer = player.GetComponent<PeoplePlayer>();
		if(instance == null){
			instance = this;
		}
	}

	void FixedUpdate () {
		Vector3 targetPos;
		if(!isShooting){
			targetPos = player.position + new Vector3(0, 1f, 0);
		}else{
			if(basePlayer.GetFaceRight()){
				targetPos = player.position + new Vector3(1f, 1f, 0);
			}else{
				targetPos = player.position + new Vector3(-1f, 1f, 0);
			}
		}

		// In FixedUpdate deltaTime is the fixed step, so with a 0.02 s step t is 0.05 and the
		// camera closes 5% of the remaining gap per step.
		transform.position = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * speed);
	}

	public void ResetCameraLate(){
		StartCoroutine(CameraShootingReset());
	}

	IEnumerator CameraShootingReset(){
		yield return new WaitForSeconds(1.5f);
		// The flag is cleared only if the shoot button is not held again by the time the 1.5 s
		// wait ends.
		if(!OnShootStayPressed.instance.isDown){
			CameraMove.instance.isShooting = false;
		}
	}
}
