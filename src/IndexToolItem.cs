/*
 * Shows one build item's icon, name and description. ShowTool stores the item and sets the icon,
 * while ShowToolText can be called again to redo only the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexToolItem : MonoBehaviour {

    public Image toolIcon;

    public Text toolName;

    public Text toolInfo;

    BuildThing mybt;

    public void ShowTool(BuildThing bt)
    {
        mybt = bt;
        toolIcon.sprite = BuildUtil.GetBuildSprite(mybt);
        ShowToolText();
    }

    public void ShowToolText()
    {
        toolName.text = BuildUtil.GetBuildName(mybt);
        toolInfo.text = BuildUtil.GetBuildMsg(mybt);
    }
}
