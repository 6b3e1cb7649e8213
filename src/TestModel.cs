/*
 * Sets GameData.testModel to true when its object wakes.
 */
using UnityEngine;

public class TestModel : MonoBehaviour {

	void Awake () {
        GameData.testModel = true;
	}
}
