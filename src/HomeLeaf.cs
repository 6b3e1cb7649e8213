/*
 * Animates two falling leaves on the home screen, each with its own shadow. Awake records the
 * starting anchored positions and schedules each leaf's first fall after a random delay of 3 to 25
 * seconds. During a fall, FixedUpdate drifts the leaf and its shadow left and down with the same
 * speed and spin, and picks new random speeds every 0.5 to 1 second. When a fall's total time runs
 * out, a coroutine waits one second and puts the leaf back at its start for another fall. The two
 * leaves share no state and run independently of each other.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/*
 * 首页的树叶晃动的脚本
 */
public class HomeLeaf : MonoBehaviour{

	public RectTransform fengye;											// 枫叶
	public RectTransform fengyeShadow;
	/// <summary>
	/// Counts down to the next speed change; ChangeFengyeSpeed sets it again to 0.5 to 1 second.
	/// </summary>
	float fengyeChangeTime = 0f;											// 枫叶的移动速度更改时间
	/// <summary>
	/// Time left in the current fall; while it is zero or less the leaf stays still, which is the
	/// case before the first fall and while a restart is waiting.
	/// </summary>
	float fengyeTotalTime = 0f;												// 枫叶总共的移动时间
	float fengyeSpeedX = 0f;												// 枫叶的速度x
	float fengyeSpeedY = 0f;												// 枫叶的速度y
	float fengyeRotaSpeed = 0f;												// 枫叶的自转速度
	Vector2 fengyeInitPos;													// 枫叶的初始位置
	Vector2 fengyeShadowInitPos;											// 枫叶的阴影初始位置

	public RectTransform normalye;											// 普通叶片
	public RectTransform normalyeShadow;
	float normalChangeTime;													// 普通叶片的移动速度更改时间
	float normalTotalTime;													// 普通叶片的总移动时间
	float normalSpeedX;														// 普通叶片的速度x
	float normalSpeedY;														// 普通叶片的速度y
	float normalRotaSpeed;													// 普通叶片的自转速度
	Vector2 normalInitPos;													// 普通叶片的初始位置
	Vector2 normalShadowInitPos;											// 普通叶片的阴影初始位置

	private void Awake () {
		fengyeInitPos = fengye.anchoredPosition;
		normalInitPos = normalye.anchoredPosition;
		fengyeShadowInitPos = fengyeShadow.anchoredPosition;
		normalShadowInitPos = normalyeShadow.anchoredPosition;
		StartCoroutine (InitFengye (Random.Range(3f, 25f)));
		StartCoroutine (InitNormalye (Random.Range(3f, 25f)));
	}

	private void FixedUpdate () {
		if (fengyeTotalTime > 0f) {														// 枫叶的动画工作中
			fengyeTotalTime -= Time.deltaTime;
			fengyeChangeTime -= Time.deltaTime;
			// Past x = -1000 the leaf freezes where it is, but both timers keep running, so the
			// fall still ends and restarts on schedule.
			if (fengye.anchoredPosition.x > -1000f) {
				if (fengyeChangeTime <= 0f) {
					ChangeFengyeSpeed ();
				}
				// Speeds are subtracted, so positive values move the leaf left and down; for
				// example, speedX 200 over a 0.02 s step moves it 4 units left. The shadow gets
				// the same offset, so it keeps its distance from the leaf.
				fengye.anchoredPosition = new Vector2 (fengye.anchoredPosition.x - Time.deltaTime * fengyeSpeedX,			// 枫叶的优化坐标x
					fengye.anchoredPosition.y - Time.deltaTime * fengyeSpeedY);												// 枫叶的优化坐标y
				fengye.localRotation = Quaternion.Euler (new Vector3 (0, 0, fengye.localRotation.eulerAngles.z - fengyeRotaSpeed * Time.deltaTime));
				fengyeShadow.anchoredPosition = new Vector2 (fengyeShadow.anchoredPosition.x - Time.deltaTime * fengyeSpeedX,			// 枫叶的优化坐标x
					fengyeShadow.anchoredPosition.y - Time.deltaTime * fengyeSpeedY);												// 枫叶的优化坐标y
				fengyeShadow.localRotation = Quaternion.Euler (new Vector3 (0, 0, fengyeShadow.localRotation.eulerAngles.z - fengyeRotaSpeed * Time.deltaTime));
			}
			// Only one restart is started: the outer check fails from now on, because the total
			// time is no longer positive until InitFengye sets it again.
			if (fengyeTotalTime <= 0f) {
				StartCoroutine (InitFengye (1f));
			}
		}
		if (normalTotalTime > 0f) {
			normalTotalTime -= Time.deltaTime;
			normalChangeTime -= Time.deltaTime;
			if (normalye.anchoredPosition.x > -1000f) {
				if (normalChangeTime <= 0f) {
					ChangeNormalyeSpeed ();
				}
				normalye.anchoredPosition = new Vector2 (normalye.anchoredPosition.x - Time.deltaTime * normalSpeedX,			// 普通叶片的优化坐标x
					normalye.anchoredPosition.y - Time.deltaTime * normalSpeedY);												// 普通叶片的优化坐标y
				normalye.localRotation = Quaternion.Euler (new Vector3 (0, 0, normalye.localRotation.eulerAngles.z - normalRotaSpeed * Time.deltaTime));
				normalyeShadow.anchoredPosition = new Vector2 (normalyeShadow.anchoredPosition.x - Time.deltaTime * normalSpeedX,     // 普通叶片的优化坐标x
					normalyeShadow.anchoredPosition.y - Time.deltaTime * normalSpeedY);                                              // 普通叶片的优化坐标y
				normalyeShadow.localRotation = Quaternion.Euler (new Vector3 (0, 0, normalyeShadow.localRotation.eulerAngles.z - normalRotaSpeed * Time.deltaTime));
			}
			if (normalTotalTime <= 0f) {
				StartCoroutine (InitNormalye (1f));
			}
		}
	}

	/*
	 * 初始化枫叶
	 */
	IEnumerator InitFengye (float time) {
		yield return new WaitForSeconds (time);
		// Only the leaf is rescaled, to between 0.75 and 1; the shadow keeps its scale.
		float scale = Random.Range (0.75f, 1f);
		fengye.localScale = new Vector3 (scale, scale, scale);
		fengye.anchoredPosition = fengyeInitPos;
		fengyeShadow.anchoredPosition = fengyeShadowInitPos;
		fengye.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
		fengyeShadow.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
		// The total time is set after the reset, so the leaf starts moving only once it is back at
		// its start position.
		fengyeTotalTime = Random.Range (5f, 25f);
		ChangeFengyeSpeed ();
	}

	void ChangeFengyeSpeed () {
		fengyeChangeTime = Random.Range (0.5f, 1f);
		fengyeSpeedX = Random.Range (160f, 300f);
		fengyeSpeedY = Random.Range (120f, 180f);
		fengyeRotaSpeed = Random.Range (-30f, 30f);
	}

	/*
	 * 初始化普通叶片
	 */
	IEnumerator InitNormalye (float time) {
		yield return new WaitForSeconds (time);
		float scale = Random.Range (0.75f, 1f);
		normalye.localScale = new Vector3 (scale, scale, scale);
		normalye.anchoredPosition = normalInitPos;
		normalyeShadow.anchoredPosition = normalShadowInitPos;
		normalye.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
		normalyeShadow.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
		normalTotalTime = Random.Range (5f, 25f);
		ChangeNormalyeSpeed ();
	}

	/// <summary>
	/// Uses the same ranges as the maple leaf, so both leaves fall at similar speeds.
	/// </summary>
	void ChangeNormalyeSpeed () {
		normalChangeTime = Random.Range (0.5f, 1f);
		normalSpeedX = Random.Range (160f, 300f);
		normalSpeedY = Random.Range (120f, 180f);
		normalRotaSpeed = Random.Range (-30f, 30f);
	}

}
