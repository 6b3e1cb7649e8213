/*
 * Fills one catch row with an item's icon, its localized name and a set of on/off marks. It keeps
 * the item so the name can be reloaded after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexCatchItem : MonoBehaviour {

    public Image catchIcon;

    public Text catchName;

    public GameObject[] catchEnable;

    Wuping myWuping;

    public void ShowCatch(Wuping catchWp,int[] catchs) {
        myWuping = catchWp;
        catchIcon.sprite = BuildUtil.GetWupingSprite(catchWp);
        catchName.text = BuildUtil.GetWupingName(catchWp);

        // Flag i drives catchEnable[i]: a value above 0 shows the mark, and anything else hides
        // it. Flags beyond catchEnable's length are ignored, and marks beyond the flags keep their
        // state.
        for (int i = 0; i < catchs.Length; i++)
        {
            if (i < catchEnable.Length)
            {
                if (catchs[i] > 0)
                {
                    catchEnable[i].SetActive(true);
                }
                else
                {
                    catchEnable[i].SetActive(false);
                }
            }
        }
    }

    public void ShowCatchText()
    {
        catchName.text = BuildUtil.GetWupingName(myWuping);
    }
}
