/*
 * Shows one food row: an icon, a localized name and three marks. Each mark is toggled by
 * membership in Constants.meatFood, fruitFood or co3Food. A food that is a key of
 * Constants.cookMap is classified by the item it maps to, not by itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexFoodItem : MonoBehaviour {

    public Image foodIcon;

    public Text foodName;

    //肉 水果 谷物
    public GameObject[] foodEnable;

    /// <summary>
    /// Remembered so ShowWupingText can reload the name after a language change.
    /// </summary>
    Wuping foodWp;

	public void ShowFood(Wuping fw){
        foodWp = fw;
        foodIcon.sprite = BuildUtil.GetWupingSprite(foodWp);

        ShowWupingText();

        // For example, if cookMap maps this food to an item listed in meatFood, mark 0 is shown
        // even when this food itself is in no list. foodEnable needs at least three entries.
        if (Constants.cookMap.ContainsKey(foodWp))
        {
            if (Constants.meatFood.Contains(Constants.cookMap[foodWp]))
            {
                foodEnable[0].SetActive(true);
            }
            else
            {
                foodEnable[0].SetActive(false);
            }
            if (Constants.fruitFood.Contains(Constants.cookMap[foodWp]))
            {
                foodEnable[1].SetActive(true);
            }
            else
            {
                foodEnable[1].SetActive(false);
            }
            if (Constants.co3Food.Contains(Constants.cookMap[foodWp]))
            {
                foodEnable[2].SetActive(true);
            }
            else
            {
                foodEnable[2].SetActive(false);
            }
        }
        else {
            // Foods without a cookMap entry are checked directly. Each mark is set explicitly on
            // or off, so a reused row never keeps an old state.
            if (Constants.meatFood.Contains(foodWp))
            {
                foodEnable[0].SetActive(true);
            }
            else
            {
                foodEnable[0].SetActive(false);
            }
            if (Constants.fruitFood.Contains(foodWp))
            {
                foodEnable[1].SetActive(true);
            }
            else
            {
                foodEnable[1].SetActive(false);
            }
            if (Constants.co3Food.Contains(foodWp))
            {
                foodEnable[2].SetActive(true);
            }
            else
            {
                foodEnable[2].SetActive(false);
            }
            
        }

	}

    public void ShowWupingText()
    {
        foodName.text = BuildUtil.GetWupingName(foodWp);
    }

}
