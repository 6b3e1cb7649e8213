/*
 * Once, on Awake, fills each listed Text with the localized string for its key.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayLangEnity : MonoBehaviour
{
    public LangTextCls[] langTexts;

    protected void Awake(){
        for(int i = 0;i < langTexts.Length;i++){
            langTexts[i].text.text = LangUtil.GetValue(langTexts[i].langKey);
        }
    }
}
