/*
 * A virtual joystick that moves the player. Windows and macOS players and the macOS editor read
 * the Horizontal and Vertical axes. Every other platform, the Windows editor included, uses touch,
 * and takes the stored press point minus the base pointer's anchored position as the direction.
 * Each physics step with input, that vector goes into PeoplePlayer's preMove fields, turns the
 * map's player icon, and slides the knob. Without input, the player is sent to idle once, the icon
 * points along the facing side, and the knob eases back. The pointer callbacks only store the
 * press point and brighten or dim the joystick images.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IDragHandler  {

	public static MoveControl instance;

	private bool isDown;   

	public RectTransform basePointer;
	public RectTransform movePointer;

	/// <summary>
	/// Radius of the circle, in this rect's local units, that SetIconMove aims the knob at.
	/// </summary>
	private float iconFar = 58f;
	
	private PeoplePlayer peoplePlayer; 
	private Vector2 lastPressPointer;
	private Vector2 centerPressPointer;

	private RectTransform rect;
	private Vector2 movePos;

	public Image[] moveImages;

	private float moveSpeed = 10f;

	private bool isPhone = true;
	
	void Awake () {
		rect = GetComponent<RectTransform>();
		// Read once here, so moving basePointer later does not change the centre that the touch
		// direction is measured from.
		centerPressPointer = basePointer.anchoredPosition;
		for(int i = 0; i < moveImages.Length; i++){
			moveImages[i].color = new Color(1f, 1f, 1f, 0.3f);
		}
		if(instance == null){
			instance = this;
		}
	}

	void Start () {
		if(RuntimePlatform.WindowsPlayer.Equals(Application.platform)
			   	|| RuntimePlatform.OSXEditor.Equals(Application.platform)
				|| RuntimePlatform.OSXPlayer.Equals(Application.platform)){
			isPhone = false;
		}else{
			//手机
			isPhone = true;
		}
		peoplePlayer = PeoplePlayer.instance;
	}

	void FixedUpdate () {
		// With canMove false nothing runs at all, so the knob stays where it is instead of easing
		// back.
		if(!peoplePlayer.canMove){
			return;
		}
		if(isPhone){
			PhoneMove();
		}else{
			PcMove();
		}
	}

	private void PcMove(){
		//是否按下了操控杆
		isDown = false;
		if(Input.GetAxis("Horizontal") != 0){
			isDown = true;
		}	
		if(Input.GetAxis("Vertical") != 0){
			isDown = true;
		}

		//如果玩家按下，计算玩家移动
		if(isDown && !peoplePlayer.isLookWuping) {
			if(peoplePlayer.canMove){
				movePos.x = Input.GetAxis("Horizontal");
				movePos.y = Input.GetAxis("Vertical");
				
				peoplePlayer.preMoveX = movePos.x;
				peoplePlayer.preMoveY = movePos.y;
				MapManager.instance.SetMyPosIconRotation(movePos.x, movePos.y);
				SetIconMove();
			}else{
				SetIconStop();
			}
		}else{
			// A pending action leaves the player and the knob untouched until it clears.
			if(peoplePlayer.willDoneAction > 0){
				//动作就是要停一会，忽略futou
				return;
			}
			//停下来
			if(peoplePlayer.preMoveX != 0f || peoplePlayer.preMoveY != 0f){
				peoplePlayer.ToIdle();
				peoplePlayer.preMoveX = 0f;
				peoplePlayer.preMoveY = 0f;
				if(peoplePlayer.GetFaceRight()){
					MapManager.instance.SetMyPosIconRotation(1f, 0f);
				}else{
					MapManager.instance.SetMyPosIconRotation(-1f, 0f);
				}
			}
			SetIconStop();
		}
	}

	private void PhoneMove(){
		// Unlike the PC path, isLookBaoxiang also stops touch movement.
		if(isDown && !peoplePlayer.isLookWuping && !peoplePlayer.isLookBaoxiang){
			if(peoplePlayer.canMove){
				// A raw offset, not normalized: a press 30 units right of centre gives preMoveX
				// 30, while the PC axes stay within -1 to 1.
				movePos = lastPressPointer - centerPressPointer;
		
				peoplePlayer.preMoveX = movePos.x;
				peoplePlayer.preMoveY = movePos.y;
				MapManager.instance.SetMyPosIconRotation(movePos.x, movePos.y);
				SetIconMove();
			}else{
				SetIconStop();
			}
		}else{
			if(peoplePlayer.willDoneAction > 0){
				//动作就是要停一会，忽略futou
				return;
			}
			//停下来
			if(peoplePlayer.preMoveX != 0f || peoplePlayer.preMoveY != 0f){
				peoplePlayer.ToIdle();
				peoplePlayer.preMoveX = 0f;
				peoplePlayer.preMoveY = 0f;
				if(peoplePlayer.GetFaceRight()){
					MapManager.instance.SetMyPosIconRotation(1f, 0f);
				}else{
					MapManager.instance.SetMyPosIconRotation(-1f, 0f);
				}
			}
			SetIconStop();
		}
	}

	// 拖拽处理
	public void OnDrag(PointerEventData eventData) {
		Vector2 localPos = new Vector2();
	
		// The point is stored only when it maps onto this rect's plane; isDown is set again, so a
		// drag keeps the stick active.
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.enterEventCamera, out localPos)) {
			lastPressPointer = localPos;
			isDown = true;
		}
	}

	//按下处理
	public void OnPointerDown(PointerEventData eventData) {
		if(GameData.gameLevel == 0 && TrainManager.instance.trainStart == 1){
			//教学关，按下摇杆隐藏教学
			PointTipNewManager.instance.SetDisable();
		}
		Vector2 localPos = new Vector2();
	
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, eventData.position, eventData.enterEventCamera, out localPos)) {
			lastPressPointer = localPos;
			isDown = true;
		}

		for(int i = 0; i < moveImages.Length; i++){
			moveImages[i].color = new Color(1f, 1f, 1f, 0.8f);
		}
	}

	// 弹起处理
	public void OnPointerUp(PointerEventData eventData) {
		isDown = false;
		for(int i = 0; i < moveImages.Length; i++){
			moveImages[i].color = new Color(1f, 1f, 1f, 0.3f);
		}
	}

	// 悬停处理
	public void OnPointerExit(PointerEventData eventData) {
		// Leaving the joystick area ends the press just as lifting does, so dragging off it stops
		// the player.
		isDown = false;
		for(int i = 0; i < moveImages.Length; i++){
			moveImages[i].color = new Color(1f, 1f, 1f, 0.3f);
		}
	}
	
	//设置摇杆移动的效果
	private void SetIconMove(){
		// The target is the direction scaled to iconFar: an offset of (30, 40) has length 50, so
		// the knob heads for (34.8, 46.4), closing deltaTime times 10 of the gap per step.
		float len = Mathf.Sqrt(movePos.x * movePos.x + movePos.y * movePos.y);
		if(len > 0f){
			float targetX = movePos.x * iconFar / len;
			float targetY = movePos.y * iconFar / len;
			float moveX = Mathf.Lerp(movePointer.anchoredPosition.x, targetX, Time.deltaTime * moveSpeed);
			float moveY = Mathf.Lerp(movePointer.anchoredPosition.y, targetY, Time.deltaTime * moveSpeed);
			movePointer.anchoredPosition = new Vector2(moveX, moveY);
		}
	}

	private void SetIconStop(){
		float moveX = Mathf.Lerp(movePointer.anchoredPosition.x, 0f, Time.deltaTime * moveSpeed);
		float moveY = Mathf.Lerp(movePointer.anchoredPosition.y, 0f, Time.deltaTime * moveSpeed);
		movePointer.anchoredPosition = new Vector3(moveX, moveY);
	}

	public void Active(){
		gameObject.SetActive(true);
	}

	public void Disable(){
		gameObject.SetActive(false);
	}
}
