/*
 * Returns the localized string for a key from the map matching GameData.lang, using the Chinese
 * map for any language other than ChineseFt or English.
 */
using UnityEngine;

public class LangUtil {

	public static string GetValue(LangKey key){
		string value = string.Empty;
		if (Language.ChineseFt.Equals (GameData.lang)) {
			LangValue.ChineseFantiMap.TryGetValue(key,out value);
		} else if (Language.English.Equals (GameData.lang)) {
			LangValue.EnglishMap.TryGetValue(key,out value);
		}else{
			LangValue.ChineseMap.TryGetValue(key,out value);
		}
		return value;
	}
}
