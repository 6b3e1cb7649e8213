/*
 * Tracks a Zuzi count capped at 2 on a badge that is visible while the count is above 0. Alpha 0.4
 * shows it as not held, and IfZuziHand is true only at alpha 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolZuzi : MonoBehaviour
{
    public Image image;
    public Image[] otherImages;
    public Text numText;
    public int num = 0;

    public void SetToolZuziEnable()
    {
        // Shows the badge only when the count has just reached 1, dimmed to 0.4; it does not write
        // numText, which AddZuzi updates.
        if (num == 1)
        {
            SetColorAlpha(0.4f);
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 开启
    /// </summary>
    /// <param name="savenum"></param>
    public void SetSaveDataEnable(int savenum)
    {
        if (savenum > 0)
        {
            num = savenum;
            SetColorAlpha(0.4f);
            this.gameObject.SetActive(true);
            numText.text = num + "";
        }

    }

    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="alpha"></param>
    public void SetColorAlpha(float alpha)
    {
        image.color = new Color(1, 1, 1, alpha);
        for (int i = 0; i < otherImages.Length; i++)
        {
            otherImages[i].color = new Color(otherImages[i].color.r, otherImages[i].color.g, otherImages[i].color.b, alpha);
        }
        numText.color = new Color(numText.color.r, numText.color.g, numText.color.b, alpha);
    }

    /// <summary>
    /// 加一个
    /// </summary>
    public bool AddZuzi()
    {
        // The cap is 2; a third is refused with false and the count is unchanged.
        if (num < 2)
        {
            num++;
            numText.text = num + "";
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 减一个
    /// </summary>
    public void CutZuzi()
    {
        // There is no lower bound here; the badge hides as soon as the count reaches 0 or below.
        num--;
        numText.text = num + "";
        if (num <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获取数量
    /// </summary>
    /// <returns></returns>
    public int GetZuziNum()
    {
        return num;
    }

    /// <summary>
    /// 判断是否有人手持
    /// </summary>
    /// <returns></returns>
    public bool IfZuziHand()
    {
        if (this.gameObject.activeSelf)
        {
            if (image.color.a == 1)
            {
                return true;
            }
        }
        return false;
    }
}
