/*
 * Follows target's x each physics step and sets its own y from the z gap; for example, target z 5
 * and own z 1 give y 0.5.
 */
using UnityEngine;

public class NightPoint : MonoBehaviour {

	public Transform target;

	private Transform mainCamera;

	void Awake () {
		mainCamera = Camera.main.transform;
	}

	void FixedUpdate () {
		SetRightPosition();
	}

	public void SetRightPosition(){
		float y = (target.position.z - transform.position.z) / 2f - 1.5f;
		transform.position = new Vector3(target.position.x, y, transform.position.z);
	}
}
