/*
 * Shows one trap with its name and icon, plus as many catch icons as the item has slots. ShowTrap
 * sets all of this; ShowTrapText later redoes only the names and needs ShowTrap to have stored the
 * catches first.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexTrapItem : MonoBehaviour {

    public Image trapIcon;

    public Text trapName;

    public GameObject[] trapAnims;

    Wuping myTrap;
    Wuping[] myAnims;

    public void ShowTrap(Wuping trap, Wuping[] anims)
    {
        myTrap = trap;
        myAnims = anims;
        trapIcon.sprite = BuildUtil.GetWupingSprite(trap);
        trapName.text = BuildUtil.GetWupingName(trap);
        int index = 0;
        // Catches beyond the slot count are skipped, and index counts the filled slots so the next
        // loop hides the rest. Example: three catches and five slots show slots 0 to 2 and hide
        // slots 3 and 4.
        for (int i = 0; i < anims.Length; i++)
        {
            if (i < trapAnims.Length)
            {
                trapAnims[i].GetComponent<Image>().sprite = BuildUtil.GetWupingSprite(anims[i]);
                // In English the catch labels are left empty, so only the icons show.
                if (Language.English.Equals(GameData.lang))
                {
                    trapAnims[i].GetComponentInChildren<Text>().text = string.Empty;
                }
                else
                {
                    trapAnims[i].GetComponentInChildren<Text>().text = BuildUtil.GetWupingName(anims[i]);
                }
                trapAnims[i].SetActive(true);
                index++;
            }
        }

        for (int i = index; i < trapAnims.Length; i++)
        {
            trapAnims[i].SetActive(false);
        }
    }

    public void ShowTrapText()
    {
        trapName.text = BuildUtil.GetWupingName(myTrap);

        for (int i = 0; i < myAnims.Length; i++)
        {
            if (i < trapAnims.Length)
            {
                if (Language.English.Equals(GameData.lang))
                {
                    trapAnims[i].GetComponentInChildren<Text>().text = string.Empty;
                }
                else
                {
                    trapAnims[i].GetComponentInChildren<Text>().text = BuildUtil.GetWupingName(myAnims[i]);
                }
            }
        }
    }
}
