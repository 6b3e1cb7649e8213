using UnityEngine.UI;

/// <summary>
/// One Inspector entry pairing a UI text with its key; ResetLangContext fills text from the key
/// for the current language.
/// </summary>
[System.Serializable]
public class LangTextCls
{
	public LangKey langKey;
	public Text text;
}
