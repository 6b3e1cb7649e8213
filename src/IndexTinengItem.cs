/*
 * Shows one entry by id. The icon is set once, while the name and description come from
 * ShowTinengText, which the list calls again with the stored tid after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexTinengItem : MonoBehaviour
{

    public Image tinengIcon;

    public Text tinengName;

    public Text tinengInfo;
    
    private int tid;

    public void ShowTineng(int id)
    {
        tid = id;
        tinengIcon.sprite = BuildUtil.GetTinengSprite(tid);
        
        ShowTinengText();
    }

    /// <summary>
    /// 发生语言变化。重新渲染文本
    /// </summary>
    public void ShowTinengText() {
        tinengName.text = BuildUtil.GetTinengName(tid);
        tinengInfo.text = BuildUtil.GetTinengInfo(tid);
    }
}
