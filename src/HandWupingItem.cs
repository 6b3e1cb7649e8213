/*
 * One inventory slot used by three lists: the hand pack, the store (storeThing) and an opened
 * chest (isBaoxiang). SetItemValue fills, updates or hides the slot. Tapping a chest slot moves
 * one item into the hand pack, while tapping a hand or store slot toggles its selection. Selection
 * is exclusive per list: each manager's lastSelectItem holds the selected slot, and choosing
 * another slot clears the previous one through ClearSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandWupingItem : MonoBehaviour
{	
	//item标题
	public Text itemName;
	//item数量
	public Text itemNum;
	//item图标
	public Image itemHeader;

	//当前物品
	public Wuping itemWp;
	//物品数量
	public int initNum;
	//是否被选中
	public bool beSelect = false;
	//是否属于store物品
	public bool storeThing;
	//区分背包物品,是选择还是消耗
	public bool isBaoxiang;
	//背景
	private Image itemBackImage;
	//各种数值提高icon
	public GameObject addShiwuObj;
	public GameObject addWaterObj;
	public GameObject addHealthObj;
	//各种数值提高标志
	public Text addShiwuNum;
	public Text addWaterNum;
	public Text addHealthNum;

	void Awake()
	{
		itemBackImage = GetComponent<Image>();
	}
	/// <summary>
	/// 设置切换物品
	/// </summary>
	/// <param name="num"></param>
	public void SetItemValue(Wuping wp, int num)
	{
		// A count of zero or less hides the slot and resets initNum, so the next positive count
		// redraws it from scratch.
		if (num <= 0)
		{
			initNum = 0;
			gameObject.SetActive(false);
			return;
		}

		// Name, icon and stat badges are rebuilt only when the slot was empty. A slot already
		// showing goods just gets its new count, and wp is ignored then.
		if (initNum <= 0)
		{
			itemWp = wp;
			itemName.text = BuildUtil.GetWupingName(itemWp);
			itemHeader.sprite = BuildUtil.GetWupingSprite(itemWp);
			itemHeader.GetComponent<RectTransform>().sizeDelta = HandWupingManager.instance.GetWupingHW(wp);
			if (Constants.foodParam.ContainsKey(itemWp))
			{
				// Entries 2, 3 and 4 of the food row are the food, water and health gains. Each
				// badge shows only when its value is positive.
				float shiwu = Constants.foodParam[itemWp][2];
				float shuiwu = Constants.foodParam[itemWp][3];
				float jiankang = Constants.foodParam[itemWp][4];
				if (shiwu > 0)
				{
					addShiwuNum.text = shiwu + "";
					addShiwuObj.SetActive(true);
				}
				else
				{
					addShiwuObj.SetActive(false);
				}
				
				if (shuiwu > 0)
				{
					addWaterNum.text = shuiwu + "";
					addWaterObj.SetActive(true);
				}
				else
				{
					addWaterObj.SetActive(false);
				}
				
				if (jiankang > 0)
				{
					addHealthNum.text = jiankang + "";
					addHealthObj.SetActive(true);
				}
				else
				{
					addHealthObj.SetActive(false);
				}
			}
			else if(isBaoxiang)
			{
				// Non-food chest items hide every badge. Non-food hand or store items keep
				// whatever badges the slot last showed.
				addShiwuObj.SetActive(false);
				addWaterObj.SetActive(false);
				addHealthObj.SetActive(false);
			}
			gameObject.SetActive(true);
		}
		initNum = num;
		itemNum.text = initNum + "";
		
	}
	/// <summary>
	/// 点击选择物品
	/// </summary>
	public void SelectThis()
	{
		if (isBaoxiang)
		{
			// A chest slot hands over one item per tap, and only if the pack has room for one. It
			// then updates task progress, plays the sound, tells the chest, and hides the slot at
			// zero.
			if(!HandWupingManager.instance.CheckPackIsFull(1))
			{
				//将物品添加进背包
				HandWupingManager.instance.AddHandThing(itemWp, 1);
				TaskManager.instance.CheckGetSomeThing(itemWp, 1);
				HandWupingManager.instance.PlayAddThingSound(itemWp);

				initNum--;
				BaoxiangManager.instance.GetOneWuping();
				
				itemNum.text = initNum + "";
				
				if (initNum <= 0)
				{
					gameObject.SetActive(false);
				}
			}
			else
			{
				GMManager.instance.ShowText(LangUtil.GetValue(LangKey.PackageIsFull), 2);
			}
			return;
		}

		//当人在烹饪的时候不能有下面的操作
		if (!PeoplePlayer.instance.IfCanCook())
		{
			return;
		}
		
		// Tapping the already selected slot deselects it: the owning manager's lastSelectItem is
		// cleared and its action buttons are hidden.
		if (beSelect)
		{
			if (!storeThing)
			{
				HandWupingManager.instance.lastSelectItem = null;
				HandWupingManager.instance.HideActionBtn();
			}
			else
			{
				StoreWupingManager.instance.lastSelectItem = null;
				StoreWupingManager.instance.HideActionBtn();
			}
			
		}
		else
		{
			if (!storeThing)
			{
				// The previously selected slot of the same list loses its highlight before this
				// slot becomes lastSelectItem.
				if (HandWupingManager.instance.lastSelectItem != null)
				{
					HandWupingManager.instance.lastSelectItem.ClearSelect();
				}
				HandWupingManager.instance.lastSelectItem = this;
				HandWupingManager.instance.ShowActionBtn(itemWp);
			}
			else
			{
				if (StoreWupingManager.instance.lastSelectItem != null)
				{
					StoreWupingManager.instance.lastSelectItem.ClearSelect();
				}
				StoreWupingManager.instance.lastSelectItem = this;
				StoreWupingManager.instance.ShowActionBtn(itemWp);
			}
		}
		
		// The flip runs after either branch, so the grey background always matches beSelect.
		beSelect = !beSelect;
		if (beSelect)
		{
			itemBackImage.color = new Color(0.44f, 0.44f, 0.44f, 1);
		}
		else
		{
			itemBackImage.color = new Color(1, 1, 1, 1);
		}
	}
	/// <summary>
	/// 清除选择
	/// </summary>
	public void ClearSelect()
	{
		// Resets only the highlight and the flag; the caller is the one that replaces the
		// manager's lastSelectItem.
		if (!beSelect)
		{
			return;
		}
		itemBackImage.color = new Color(1, 1, 1, 1);
		beSelect = false;
	}

}
