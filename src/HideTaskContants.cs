/*
 * Holds three static lookup tables keyed by HideTask: an integer per task, a Resources path for
 * each task's icon, and a three-entry title array. HideTaskUtil loads icons from hideTaskIcon and
 * picks menu titles from hideTaskTitle by language.
 */
using UnityEngine;
using System.Collections.Generic;

public class HideTaskContants
{
	/// <summary>
	/// HelpOldMan's 10 is one past stage 9, the last stage that HideTaskUtil gives its own text.
	/// Catch100Longxia's 101 is one past 100, the last numbered crayfish title.
	/// </summary>
	public static Dictionary<HideTask, int> hideTaskEnd = new Dictionary<HideTask, int>()
	{
		{ HideTask.CatchTurtle, 2 },
		{ HideTask.HelpOldMan, 10 },
		{ HideTask.SecretWater, 2 },
		{ HideTask.HelpChuansanjia, 2 },
		{ HideTask.CookHaixianDacan, 2 },
		{ HideTask.FindSeaStar, 5 },
		{ HideTask.Catch100Longxia, 101 },
		{ HideTask.TasteOfHoney, 2 },
	};
	/// <summary>
	/// Paths are relative to a Resources folder and are passed to Resources.Load as sprites.
	/// </summary>
	public static Dictionary<HideTask, string> hideTaskIcon = new Dictionary<HideTask, string>()
	{
		{ HideTask.CatchTurtle, "MeatUI/JiayuMeatFresh"  },
		{ HideTask.HelpOldMan, "IconUI/dogIcon"  },
		{ HideTask.SecretWater, "IconUI/drinkInRiverIcon"  },
		{ HideTask.HelpChuansanjia, "IconUI/chuansanjiaIcon"  },
		{ HideTask.CookHaixianDacan, "CookUI/CookHaixianDacan" },
		{ HideTask.FindSeaStar, "IconUI/haixingIcon"  },
		{ HideTask.Catch100Longxia, "MeatUI/xiaolongxiaFresh"  },
		{ HideTask.TasteOfHoney, "FoodUI/fengmiIcon"  },
	};
	/// <summary>
	/// Index 0 is simplified Chinese, 1 traditional Chinese and 2 English, matching the language
	/// switch in GetTaskNameMenuTitle.
	/// </summary>
	public static Dictionary<HideTask, string[]> hideTaskTitle = new Dictionary<HideTask, string[]>()
	{
		{ HideTask.CatchTurtle, new string[]{"捕捉甲鱼", "捕捉甲魚", "Catch Turtle"}  },
		{ HideTask.HelpOldMan, new string[]{"老者的求助", "老者的求助", "Help The Old Man"}  },
		{ HideTask.SecretWater, new string[]{"神秘的水源", "神秘的水源", "Secret Water"}  },
		{ HideTask.HelpChuansanjia, new string[]{"帮助穿山甲", "幫助穿山甲", "Help The Pangolin"}  },
		{ HideTask.CookHaixianDacan, new string[]{"烹饪海鲜大餐", "烹饪海鮮大餐", "Seafood Dinner"} },
		{ HideTask.FindSeaStar, new string[]{"收集5颗海星", "收集5顆海星", "Get 5 Starfishs"}  },
		{ HideTask.Catch100Longxia, new string[]{"捕捉100只小龙虾", "捕捉100只小龍蝦", "Capture 100 Crayfishes"}  },
		{ HideTask.TasteOfHoney, new string[]{"蜂蜜的诱惑", "蜂蜜的誘惑", "The Taste Of Honey", }  },
	};
}
