/*
 * A UI row for one required material that shows its sprite and a "have / need" label. The "have"
 * figure is the hand stock plus the last camp's stock, if there is one. The label turns dark red
 * when too few are held and green otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CailiaoItem : MonoBehaviour 
{

	public Image cailiaoImage;
	public Text cailiaoNum;

	public Wuping currentWp;
	private int totalNum;
	private int currentNum;

	public void SetCailiaoEnable(Wuping wp, int num)
	{
		currentWp = wp;
		cailiaoImage.sprite = BuildUtil.GetWupingSprite(wp);
		totalNum =  HandWupingManager.instance.GetHandThingNum(wp);
		if (PeoplePlayer.instance.lastMyYingdi != null)
		{
			totalNum += PeoplePlayer.instance.lastMyYingdi.GetNumByWuping(wp);
		}
		currentNum = num;
		cailiaoNum.text = totalNum+ " / "+currentNum;
		if (currentNum > totalNum)
		{
			cailiaoNum.color = new Color(0.5f, 0.25f, 0.25f, 1);
		}
		else
		{
			cailiaoNum.color = new Color(0, 1, 0, 1);
		}
		gameObject.SetActive(true);
	}

	public void SetCailiaoDisable()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A positive result is the shortfall: for example, needing 5 while holding 3 gives 2. Zero or
	/// a negative result means there are enough.
	/// </summary>
	public int ifLoseCailiao()
	{
		return currentNum - totalNum;
	}

	public void ShowWupingName()
	{
		GMManager.instance.ShowText("『" + BuildUtil.GetWupingName(currentWp)+ "』", 2);
	}

}
