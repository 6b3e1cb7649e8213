/*
 * A floating notice that shows an item's sprite and "name x count" for a gain (green text, 3 s), a
 * loss (red, 5 s) or a cost (white, 3 s), then fades and hides itself. Gain notices drift toward
 * targetRect. Cost notices start at targetRect and drift back to the position captured in
 * LazyInit. The Set…Enable methods use myRect and the stored start position, so they must not be
 * called before LazyInit's half-second delay has passed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DetailItem : MonoBehaviour
{
	public Image detailImage;
	public Text detailText;
	
	private float showTime;
	private Vector2 initPos;
	private Vector3 init3dPos;
	private RectTransform myRect;
	public RectTransform targetRect;
	
	//addCailiao 要被添加的
	private bool addCailiao;
	//costCailiao 要被消耗的
	private bool costCailiao;
	void Start()
	{
		StartCoroutine(LazyInit());
	}

	IEnumerator LazyInit()
	{
		// Positions are read only after the delay and the object is then hidden. The image and
		// text are switched on here, so they appear on the first Set…Enable call.
		yield return new WaitForSeconds(0.5f);
		initPos = GetComponent<RectTransform>().anchoredPosition;
		myRect = GetComponent<RectTransform>();
		init3dPos = GetComponent<RectTransform>().position;
		gameObject.SetActive(false);
		detailImage.enabled = true;
		detailText.enabled = true;
	}

	void FixedUpdate()
	{
		if (showTime > 0)
		{
			showTime -= Time.deltaTime;
			if (costCailiao)
			{
				myRect.position = Vector3.Lerp(myRect.position, init3dPos, 5*Time.deltaTime);
			}
			// In the last second, each step lowers alpha by the elapsed time, so starting from 1
			// it reaches about 0 as showTime runs out.
			if (showTime < 1)
			{
				//动起来,往滑动管里走
				if (addCailiao)
				{
					myRect.position = Vector3.Lerp(myRect.position, targetRect.position, 5*Time.deltaTime);
				}
				detailImage.color = new Color(1, 1, 1, detailImage.color.a - Time.deltaTime);
				detailText.color = new Color(detailText.color.r, detailText.color.g, detailText.color.b, detailText.color.a - Time.deltaTime);
			}
			if (showTime <= 0)
			{
				SetDetailDisable();
			}
		}
	}

	public void SetDetailGetEnable(Wuping wp, int num)
	{
		detailImage.sprite = BuildUtil.GetWupingSprite(wp);
		detailText.text = BuildUtil.GetWupingName(wp) + " x " + num;
		showTime = 3;
		
		detailImage.color = new Color(1, 1, 1, 1);
		detailText.color = new Color(0, 1, 0, 1);
		myRect.anchoredPosition = initPos;
		addCailiao = true;
		costCailiao = false;
		
		gameObject.SetActive(true);
	}

	public void SetDetailLoseEnable(Wuping wp, int num)
	{
		detailImage.sprite = BuildUtil.GetWupingSprite(wp);
		detailText.text = BuildUtil.GetWupingName(wp) + " x " + num;
		showTime = 5;
		
		detailImage.color = new Color(1, 1, 1, 1);
		detailText.color = new Color(1, 0, 0, 1);
		myRect.anchoredPosition = initPos;

		addCailiao = false;
		costCailiao = false;
		
		gameObject.SetActive(true);
	}
	
	public void SetDetailCostEnable(Wuping wp, int num)
	{
		detailImage.sprite = BuildUtil.GetWupingSprite(wp);
		detailText.text = BuildUtil.GetWupingName(wp) + " x " + num;
		showTime = 3;
		
		detailImage.color = new Color(1, 1, 1, 1);
		detailText.color = new Color(1, 1, 1, 1);
		// Cost notices start exactly on the target in world space; FixedUpdate then pulls them
		// back toward init3dPos.
		myRect.position = targetRect.position; //世界空间下的坐标
		
		addCailiao = false;
		costCailiao = true;
		gameObject.SetActive(true);
	}
	
	public void SetDetailDisable()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// 如果可以显示新的就返回true 否者返回false
	/// </summary>
	/// <returns></returns>
	public bool ifCanShow()
	{
		// The notice becomes free once under one second remains, which is when the fade begins.
		// For example, a loss notice (5 s) blocks new notices for its first 4 seconds.
		if (showTime > 1)
		{
			return false;
		}
		return true;
	}

}
