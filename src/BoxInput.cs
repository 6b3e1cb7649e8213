/*
 * Gathers every ChildBoxInput below this object, recolours them all every 0.2 seconds, and allows
 * placement only when each child allows it. Clean also zeroes the timer, so the next Update
 * rechecks at once.
 */
using UnityEngine;

public class BoxInput : MonoBehaviour {

	private ChildBoxInput[] childs;

	private float checkTime = 0f;

	void Awake () {
		childs = GetComponentsInChildren<ChildBoxInput>();
	}

	void Update () {
		checkTime -= Time.deltaTime;
		if(checkTime <= 0f){
			for(int i = 0; i < childs.Length; i++){
				childs[i].Check();
			}
			checkTime = 0.2f;
		}
	}

	public bool CanPut(){
		for(int i = 0; i < childs.Length; i++){
			if(!childs[i].IfCanPut()){
				return false;
			}
		}

		return true;
	}

	public void Clean(){
		checkTime = 0f;
		for(int i = 0; i < childs.Length; i++){
			childs[i].CleanInclude();
		}
	}

	public void SetIfInWater(bool inWater){
		for(int i = 0; i < childs.Length; i++){
			childs[i].SetInWater(inWater);
		}
	}
}
