/*
 * Keeps a child overlay of images and texts up for three seconds, then deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBeforeEnity : MonoBehaviour {

	private Image[] childImages;

	private Text[] childTexts;

	private float totalTime = 3f;

	private int imageCount;

	private int textCount;

	void Awake () {
		childImages = GetComponentsInChildren<Image>();
		childTexts = GetComponentsInChildren<Text>();

		imageCount = childImages.Length;
		textCount = childTexts.Length;
	}

	void Update () {
		if(totalTime > 0f){
			totalTime -= Time.deltaTime;
			// In the last second, any graphic whose alpha is above the time left loses deltaTime
			// of alpha per frame. So with 0.5 s left, an element at alpha 1 fades, while one at
			// 0.3 waits until less than 0.3 s remain.
			if(totalTime < 1f){
				for(int i = 0; i < imageCount; i++){
					Color color = childImages[i].color;
					if(color.a > totalTime){
						childImages[i].color = new Color(childImages[i].color.r, childImages[i].color.g, childImages[i].color.b, childImages[i].color.a - Time.deltaTime);
					}
				}	
				for(int j = 0; j < textCount; j++){
					Color color = childTexts[j].color;
					if(color.a > totalTime){
						childTexts[j].color = new Color(childTexts[j].color.r, childTexts[j].color.g, childTexts[j].color.b, childTexts[j].color.a - Time.deltaTime);
					}
				}	
			}

			if(totalTime <= 0f){
				EndMengban();
			}
		}
	}

	private void EndMengban(){
		gameObject.SetActive(false);
	}
}
