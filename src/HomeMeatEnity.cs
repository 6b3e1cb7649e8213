/*
 * Shows one food item: sets the sprite for the given Wuping, scales it uniformly by its first
 * foodParam value (1 when it has no entry), and activates the object.
 */
using UnityEngine;

public class HomeMeatEnity : MonoBehaviour {

	public SpriteRenderer meatSprite;

	public void SetMeat(Wuping wp){
		meatSprite.sprite = BuildUtil.GetWupingSprite(wp);
		float increaseScale = 1f;
		if(Constants.foodParam.ContainsKey(wp)){
			increaseScale = Constants.foodParam[wp][0];
		}
		meatSprite.transform.localScale = new Vector3(increaseScale, increaseScale, increaseScale);
		gameObject.SetActive(true);
	}

	public void Disable(){
		gameObject.SetActive(false);
	}
}
