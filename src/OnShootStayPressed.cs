/*
 * A hold-to-aim throw button. A press records the point, turns on the camera's shooting offset,
 * and puts the player and PeopleActionTail into aim mode; presses are ignored while PeoplePlayer
 * has an action pending. While the button is held, drags send the offset from the button centre to
 * PeopleActionTail, and each physics step turns the arrow and runs down the downTime hold timer. A
 * release after 0.5 seconds throws with the current tool and lets the camera drift back after a
 * delay. A quicker release, or leaving the button, cancels the aim at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OnShootStayPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IDragHandler {

	public static OnShootStayPressed instance;

	public bool isDown;

	/// <summary>
	/// The hold time in seconds before a release counts as a throw; it is set back to 0.5 whenever
	/// a press ends.
	/// </summary>
	private float downTime = 0.5f;

	//抛掷区域
	private Vector2 lastPressPointer;
	private Vector2 centerPressPointer;

	//抛掷方向
	public RectTransform moveArrow;
	private RectTransform rect;
		
	void Awake () {
		if(instance == null){
			instance = this;
		}
		rect = GetComponent<RectTransform>();
		// Pointer points are local to the button, measured from its pivot (its centre); its
		// anchoredPosition is its place in the parent, another space.
		centerPressPointer = Vector2.zero;
	}

	/// <summary>
	/// Each re-enable hides the arrow and drops any held state; downTime keeps whatever value it
	/// had.
	/// </summary>
	void OnEnable (){
		moveArrow.gameObject.SetActive(false);
		isDown = false;
	}

	void FixedUpdate () {
		if(isDown) {
			if(downTime > 0f){
				downTime -= Time.deltaTime;
			}

			// No rotation while the point sits exactly on the centre, where there is no direction.
			if (lastPressPointer != centerPressPointer) {
				float offsetX = lastPressPointer.x - centerPressPointer.x;
				float angle = Angle360(new Vector3(lastPressPointer.x - centerPressPointer.x, lastPressPointer.y - centerPressPointer.y, 0f));

				
				// For offset (1,1) Angle360 gives 45 and the arrow gets z -45; for (-1,1) it also
				// gives 45 and the arrow gets z 45, so the two sides mirror each other.
				if(offsetX > 0f){
					moveArrow.transform.localRotation = Quaternion.Euler(0, 0, angle - 90f);
				}else if(offsetX < 0f){
					moveArrow.transform.localRotation = Quaternion.Euler(0, 0, 90f - angle);
				}else{
					moveArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
				}
				
				if(!moveArrow.gameObject.activeSelf){
					moveArrow.gameObject.SetActive(true);
				}
			}

		}
	}

	/// <summary>
	/// Takes the unsigned angle to the nearer horizontal axis, +x when x &gt; 0 and otherwise -x,
	/// and negates it when y is below zero. The result stays within -90 to 90.
	/// </summary>
	private float Angle360(Vector3 to){    
        if(to.x>0){               
            if(to.y<0){
				return -Vector3.Angle(new Vector3(1,0,0),to);
			}else{
				return Vector3.Angle(new Vector3(1,0,0),to);
			}
        }else{    
            if(to.y<0){
				return -Vector3.Angle(new Vector3(-1,0,0),to);
			}else{
				return Vector3.Angle(new Vector3(-1,0,0),to);
			}            
        }    
    }

	// 拖拽处理
	public void OnDrag(PointerEventData eventData) {
		// Drags that did not begin with an accepted press are ignored.
		if(!isDown){
			return;
		}
		Vector2 localPos = new Vector2();
	
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.enterEventCamera, out localPos)) {
			lastPressPointer = localPos;
			PeopleActionTail.instance.MoveShoot(lastPressPointer.x - centerPressPointer.x, lastPressPointer.y - centerPressPointer.y);
		}
	}

	//按下处理
	public void OnPointerDown(PointerEventData eventData) {
		if(PeoplePlayer.instance.willDoneAction > 0){
			return;
		}
		// A second press while aiming is dropped, so it cannot restart the aim.
		if(isDown){
			return;
		}
		Vector2 localPos = new Vector2();
	
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.enterEventCamera, out localPos)) {
			lastPressPointer = localPos;
			isDown = true;
			CameraMove.instance.isShooting = true;
			PeopleActionTail.instance.ReadyShoot(lastPressPointer.x - centerPressPointer.x, lastPressPointer.y - centerPressPointer.y);

			PeoplePlayer.instance.ToReadyShoot();
			// With the IncreasePower tool, the player's toolSound also plays its start audio on
			// press.
			if (ToolManager.instance.GetToolId() == (int)UseTool.IncreasePower) {
				PeoplePlayer.instance.toolSound.PlayGongStartAudio();
			}
		}
	}

	// 弹起处理
	public void OnPointerUp(PointerEventData eventData) {
		// Release before the hold time counts as cancel: the camera offset is dropped at once
		// instead of after the delayed reset. A release with no aim held cancels nothing.
		if(isDown && downTime > 0f){
			moveArrow.gameObject.SetActive(false);
			isDown = false;
			CameraMove.instance.isShooting = false;
			PeopleActionTail.instance.ResetShoot();
			PeoplePlayer.instance.ToResetShoot();
			PeoplePlayer.instance.ToResetShootFaceRight();
			downTime = 0.5f;
			return;
		}
		if(isDown){
			Vector2 localPos = new Vector2();
			if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.enterEventCamera, out localPos)) {
				lastPressPointer = localPos;
			}
			
			moveArrow.gameObject.SetActive(false);
			isDown = false;
			// The camera keeps its aim offset through the throw; CameraMove clears it after 1.5 s
			// unless the button is held again.
			CameraMove.instance.ResetCameraLate();

			// Tool ids 2 and 3 throw with the same number, IncreasePower throws with 4, and any
			// other tool throws nothing.
			if(ToolManager.instance.GetToolId() == 2) {
				PeoplePlayer.instance.ToThrow(2);
			}else if(ToolManager.instance.GetToolId() == 3) {
				PeoplePlayer.instance.ToThrow(3);
			}else if(ToolManager.instance.GetToolId() == (int)UseTool.IncreasePower) {
				PeoplePlayer.instance.ToThrow(4);
			}
		}
		downTime = 0.5f;
	}

	// 悬停处理
	public void OnPointerExit(PointerEventData eventData) {
		// Sliding off the button cancels even after the hold time has passed, just like an early
		// release.
		if(isDown){
			moveArrow.gameObject.SetActive(false);
			isDown = false;
			CameraMove.instance.isShooting = false;
			PeopleActionTail.instance.ResetShoot();
			PeoplePlayer.instance.ToResetShoot();
			PeoplePlayer.instance.ToResetShootFaceRight();
			downTime = 0.5f;
		}
	}
}
