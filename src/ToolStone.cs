/*
 * Tracks a stone count from 0 to 3 on a badge that is visible while the count is above 0. Alpha
 * 0.4 shows the stones as not held, and IfStoneHand is true only at alpha 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolStone : MonoBehaviour
{
    public Image image;
    public Image[] otherImages;
    public Text numText;
    public int num = 0;

    public void SetToolStoneEnable()
    {
        // Shows the badge only when the count has just reached 1; it does not write numText, which
        // AddStone updates.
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
        if(savenum > 0)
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
    /// 加一颗石头
    /// </summary>
    public bool AddStone()
    {
        // The cap is 3; a fourth stone is refused with false and the count is unchanged.
        if (num < 3)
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
    /// 减石头
    /// </summary>
    public void CutStone()
    {
        // There is no lower bound here; the badge hides as soon as the count reaches 0 or below.
        num--;
        numText.text = num + "";
        if (num <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    public int GetStoneNum()
    {
        return num;
    }

    /// <summary>
    /// 判断是否有人手持
    /// </summary>
    /// <returns></returns>
    public bool IfStoneHand()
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
