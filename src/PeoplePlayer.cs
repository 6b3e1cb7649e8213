using UnityEngine;

/*
 * 玩家角色
 */
public class PeoplePlayer : MonoBehaviour {

	public static PeoplePlayer instance;

	public Transform mousePoint;						// 说话文字和图标的锚点

	void Awake () {
		instance = this;
	}

	/*
	 * 说话文字和图标显示的位置
	 */
	public Transform GetMousePoint () {
		return mousePoint;
	}
}
