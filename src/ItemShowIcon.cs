/*
 * Places a map marker for a world position relative to the player on a panel of the given width
 * and height. World X/Z offsets are scaled so that 40 units reach half the panel's width and 20
 * units half its height. Type 1 markers hide outside the panel. Other types are pinned to the
 * panel edge in the same direction: type 0 also shows a distance, and type 2 blinks in its last 10
 * of 30 seconds and then asks MapManager to remove it. SetIconActive must run before
 * SetIconPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShowIcon : MonoBehaviour
{
	private string myTag;
	private int showType;
	private float trueMaxWidth = 40;
	private float trueMaxHeight = 20;
	
	private float wBili;
	private float hBili;
	private float myWHbili;
	private float maxWidth;
	private float maxHeight;
	public Vector3 myPosition;
	private RectTransform myRect;
	
	public Text distanceText;
	public Image iconImage;

	private bool isShow = true;

	private float totalShowTime;
	private bool showStartDown = true;
	
	void Update()
	{
		if (showType == 2)
		{
			totalShowTime -= Time.deltaTime;
			//闪烁结束前10秒
			if (totalShowTime < 10 && totalShowTime > 0)
			{
				//降低透明度
				if (showStartDown)
				{
					// Alpha swings between 0 and 0.8 at 2 per second while the time left is
					// between 0 and 10.
					iconImage.color = new Color(iconImage.color.r, iconImage.color.g, iconImage.color.b, iconImage.color.a - 2*Time.deltaTime);
					if (iconImage.color.a <= 0)
					{
						showStartDown = false;
					}
				}
				else
				{
					iconImage.color = new Color(iconImage.color.r, iconImage.color.g, iconImage.color.b, iconImage.color.a + 2*Time.deltaTime);
					if (iconImage.color.a >= 0.8f)
					{
						showStartDown = true;
					}
				}
				
			}
			if (totalShowTime <= 0)
			{
				MapManager.instance.RemoveShowIcon(myTag);
			}
		}
	}

	public void SetIconActive(string tag, float width, float height, Vector3 target, int type, Sprite sprite)
	{
		myTag = tag;
		showType = type;
		if (showType == 2)
		{
			totalShowTime = 30;
		}
		// Any positive type starts with an empty distance label; only type 0 writes to it later.
		if (type > 0)
		{
			distanceText.text = string.Empty;
		}

		iconImage.sprite = sprite;
		
		myWHbili = trueMaxWidth/trueMaxHeight;

		maxWidth = width / 2;
		maxHeight = height / 2;
		
		// Example: a panel 200 wide gives maxWidth 100 and wBili 0.4, so a marker 20 units east
		// sits 50 pixels right of centre.
		wBili = trueMaxWidth/maxWidth;
		hBili = trueMaxHeight/maxHeight;
		myPosition = target;
		myRect = GetComponent<RectTransform>();
	}

	public void SetIconPosition(Vector3 playerPosition)
	{
		float tx = myPosition.x - playerPosition.x;
		float tz = myPosition.z - playerPosition.z;
		Vector2 posRect = new Vector2(tx / wBili, tz / hBili);

		if (showType == 1)
		{	
			if (Mathf.Abs(posRect.x) > maxWidth || Mathf.Abs(posRect.y) > maxHeight)
			{
				if (isShow)
				{
					isShow = false;
					distanceText.enabled = false;
					iconImage.enabled = false;
				}
			}
			else
			{
				if (!isShow)
				{
					isShow = true;
					distanceText.enabled = true;
					iconImage.enabled = true;
				}
			}
			
		}
		else
		{
			if (Mathf.Abs(posRect.x) > maxWidth || Mathf.Abs(posRect.y) > maxHeight)
			{
		
				
				
				// Pinning compares |x/y| with trueMaxWidth/trueMaxHeight (2) to choose the edge,
				// then scales the other coordinate in proportion. For example, (300, 60) with
				// maxWidth 100 gives a ratio of 5, so the marker lands at (100, 20).
				if (Mathf.Abs(posRect.x / posRect.y) > myWHbili)
				{
					//x的绝对值大
					if (posRect.x > 0)
					{
						//x大于0 设置为最大值
						posRect = new Vector2(maxWidth, maxWidth * posRect.y / posRect.x);
					}
					else
					{
						//x小于0 设置为最小值
						posRect = new Vector2(-maxWidth, -maxWidth * posRect.y / posRect.x);
					}
				}
				else
				{
					//y的绝对值大
					if (posRect.y > 0)
					{
						//y大于0
						posRect = new Vector2(maxHeight * posRect.x / posRect.y, maxHeight);
					}
					else
					{
						//y小于0
						posRect = new Vector2(-maxHeight * posRect.x / posRect.y, -maxHeight);
					}
				}
			}
			if (showType == 0)
			{
				//距离
				float distanceValue = Vector3.Distance(playerPosition, myPosition) * 2;
				// The shown distance is world distance times 2, printed in whole metres only above
				// 10. For example, 7 units reads "14m".
				if (distanceValue > 10)
				{
					distanceText.text = (int) (distanceValue) + "m";
				}
				else
				{
					distanceText.text = string.Empty;
				}
				
			}

		
		}

		myRect.anchoredPosition = posRect;
		
	
		
	}

	public Sprite GetIconSprite()
	{
		// Type 2 (blinking) markers report no sprite.
		if (showType == 2)
		{
			return null;
		}
		return iconImage.sprite;
	}


}
