/*
 * Shows a sought item's sprite and name, and on LookAd passes that remembered item to
 * LookAdTipManager.OpenWupingWhereTip.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindWupingItem : MonoBehaviour
{
	public Image icon;
	public Text tip;
	private Wuping findWp;
	
	public void SetActive(Wuping wp)
	{
		icon.sprite = BuildUtil.GetWupingSprite(wp);
		tip.text = BuildUtil.GetWupingName(wp);
		findWp = wp;
	}

	public void LookAd()
	{
		LookAdTipManager.instance.OpenWupingWhereTip(findWp);
	}

}
