/*
 * Turns a HideTask and its current stage number into display data: a cached icon sprite, a long
 * description, a short step title and a menu title. Each text method first branches on
 * GameData.lang, matching Chinese and ChineseFt exactly and sending every other language to
 * English, then branches on the task. Only HelpOldMan has stage-dependent descriptions, and only
 * HelpOldMan, FindSeaStar and Catch100Longxia have stage-dependent step titles; other tasks ignore
 * the stage. Any task with no branch yields null, so callers must handle a missing string.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HideTaskUtil : MonoBehaviour
{
	/// <summary>
	/// Static, so loaded sprites persist for the whole run and are shared by every caller.
	/// </summary>
	static Dictionary<HideTask, Sprite> taskIconSprite = new Dictionary<HideTask, Sprite>();
	/// <summary>
	/// Checks the cache first, then loads the sprite from the hideTaskIcon path and caches it. A
	/// task without a path returns null and is not cached.
	/// </summary>
	public static Sprite GetTaskIconSprite(HideTask hideTask)
	{
		if (taskIconSprite.ContainsKey(hideTask))
		{
			return taskIconSprite[hideTask];
		}
		if (HideTaskContants.hideTaskIcon.ContainsKey(hideTask))
		{
			// If nothing loads at that path, or the asset is not a Sprite, null is stored in the
			// cache, so later calls return null without trying again.
			Sprite sprite = Resources.Load(HideTaskContants.hideTaskIcon[hideTask], typeof(Sprite)) as Sprite;
			taskIconSprite.Add(hideTask, sprite);
			return sprite;
		}
		return null;
	}

	/// <summary>
	/// Returns the long description. The end argument matters only for HelpOldMan, where it picks
	/// the step text; every other task returns one fixed text per language.
	/// </summary>
	public static string GetTaskNameContent(HideTask hideTask, int end)
	{
		// Simplified Chinese texts; the ChineseFt branch holds the traditional versions, and the
		// last branch the English ones.
		if (GameData.lang.Equals(Language.Chinese))
		{
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "在丛林深处的池塘里有一个神秘的水坑，里面可能有一只大甲鱼。想个办法抓到它，这类动物对人非常敏感，基本不太可能靠鱼叉去捕捉，得想另外的办法才行。";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				// HelpOldMan stages 1 through 5 and 9 each have their own text, 6 to 8 share one
				// text, and any other value, such as 0 or 10, falls through to the general help
				// text.
				if (end == 1)
				{
					return "老者受伤很严重，坐在树下几乎说不出话来，应该是好几天没有水喝了，得用容器灌点水给他喝。";
				}
				else if (end == 2)
				{
					return "老者说他和爱犬在途中遭遇狼群的攻击，很不幸与爱犬走散了，最后一次在一起是在东面。";
				}
				else if (end == 3)
				{
					return "这只狗也受伤了，而且看起来也非常渴，得给它找点水喝。";
				}
				else if (end == 4)
				{
					return "喝完了水，但是估计好几天没吃东西了，得找点肉给它吃。";
				}
				else if (end == 5)
				{
					return "狗的一只后腿受伤了，需要准备生姜、藤条、大叶片给它进行治疗包扎。";
				}
				else if (end >= 6 && end <= 8)
				{
					return "狗已经勉强可以走了，虽然走的很慢，现在赶快带它去见它的主人。";
				}
				else if (end == 9)
				{
					return "可怜的老人最后也没有见到他的爱犬，就这样去世了，可怜的狗会很怀念它的主人吧。为老人建造一个简单的坟墓在此埋葬永眠吧。";
				}
				return "帮助老人。";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "这里竟然存在着一个古老的遗迹，这个干涸的大水坑旁边有着奇怪的符号似乎在哪里有见过。";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "穿山甲是濒临灭绝的动物，残忍的人们对它们进行了没有限制的捕捉，我必须帮助这只穿山甲摆脱困境让它生存下去。它被这块坚固的岩石压住了,这块岩石长期在阳光的暴晒下非常坚固,可能在雨天的时候能比较容易打碎吧。";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "在这个荒岛上竟然让我抓到了大龙虾，那我就加上这个岛上其他丰富的食材，烹饪一道海鲜大餐吧。";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				return "海洋中有各种各样的生物，我对很多东西都有收集的欲望，比如漂亮的海星。我想在这个海岛上各个海滩都去搜寻一下能不能收集到5颗海星。";
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				return "小龙虾在这个环境中繁殖很快，严重破坏生态环境和食物链关系。多捕捉一些小龙虾，目标100只。";
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "在这个潮湿的沼泽中发现了一个蜂巢，如果有可能的话说不定可以得到一些蜂蜜，但是在这里很难找到花。对了...好像有可以采集花的地方。";
			}
		}
		else if (GameData.lang.Equals(Language.ChineseFt))
		{
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "在叢林深處的池塘裏有一個神秘的水坑，裏面可能有一只大甲魚。想個辦法抓到它，這類動物對人非常敏感，基本不太可能靠魚叉去捕捉，得想另外的辦法才行。";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				if (end == 1)
				{
					return "老者受傷很嚴重，坐在樹下幾乎說不出話來，應該是好幾天沒有水喝了，得用容器灌點水給他喝。";
				}
				else if (end == 2)
				{
					return "老者說他和愛犬在途中遭遇狼群的攻擊，很不幸與愛犬走散了，最後一次在一起是在東面。";
				}
				else if (end == 3)
				{
					return "這只狗也受傷了，而且看起來也非常渴，得給它找點水喝。";
				}
				else if (end == 4)
				{
					return "喝完了水，但是估計好幾天沒吃東西了，得找點肉給它吃。";
				}
				else if (end == 5)
				{
					return "狗的一只後腿受傷了，需要准備生姜、藤條、大葉片給它進行治療包紮。";
				}
				else if (end >= 6 && end <= 8)
				{
					return "狗已經勉強可以走了，雖然走的很慢，現在趕快帶它去見它的主人。";
				}
				else if (end == 9)
				{
					return "可憐的老人最後也沒有見到他的愛犬，就這樣去世了，可憐的狗會很懷念它的主人吧。爲老人建造一個簡單的墳墓在此埋葬永眠吧。";
				}
				return "幫助老人。";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "這裏竟然存在著一個古老的遺迹，這個幹涸的大水坑旁邊有著奇怪的符號似乎在哪裏有見過。";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "穿山甲是瀕臨滅絕的動物，殘忍的人們對它們進行了沒有限制的捕捉，我必須幫助這只穿山甲擺脫困境讓它生存下去。它被這塊堅固的岩石壓住了,這塊岩石長期在陽光的暴曬下非常堅固,可能在雨天的時候能比較容易打碎吧。";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "在這個荒島上竟然讓我抓到了大龍蝦，那我就加上這個島上其他豐富的食材，烹饪一道海鮮大餐吧。";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				return "海洋中有各種各樣的生物，我對很多東西都有收集的欲望，比如漂亮的海星。我想在這個海島上各個海灘都去搜尋一下能不能收集到5顆海星。";
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				return "小龍蝦在這個環境中繁殖很快，嚴重破壞生態環境和食物鏈關系。多捕捉一些小龍蝦，目標100只。";
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "在這個潮濕的沼澤中發現了一個蜂巢，如果有可能的話說不定可以得到一些蜂蜜，但是在這裏很難找到花。對了...好像有可以采集花的地方。";
			}
		}
		else
		{
			// Any language other than the two Chinese ones reads these English texts.
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "There is a mysterious puddle in the pond deep in the jungle, which may have a large turtle. I want to find a way to catch it. These animals are very sensitive to people. It is basically impossible to catch them with bamboo forks. I have to think of another way.";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				if (end == 1)
				{
					return "The old man was very seriously injured. He could barely speak under the tree. It should be no water for a few days. I need to use a container to pour some water for him to drink.";
				}
				else if (end == 2)
				{
					return "The old man said that he and his dog were attacked by wolves on the way, and unfortunately separated from the dog. The last time they were together was in the east.";
				}
				else if (end == 3)
				{
					return "The dog is also injured and looks very thirsty. I have to find some water for it.";
				}
				else if (end == 4)
				{
					return "The dog finished drinking water, but it has not eaten for several days. I have to find some meat for it.";
				}
				else if (end == 5)
				{
					return "The dog's leg was injured and needed to be prepared for ginger, rattan, and large leaves.";
				}
				else if (end >= 6 && end <= 8)
				{
					return "The dog has barely been able to leave, although it is very slow, now take it to see its owner.";
				}
				else if (end == 9)
				{
					return "The poor old man did not see his dog in the end, and he died. The poor dog would miss his master. Build a simple grave for the old man and bury it here.";
				}
				return "Help the old man.";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "There is an ancient ruin here, and there is a strange symbol next to this dry puddle that seems to have been seen.";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "Pangolin is an endangered animal. Cruel people have unrestricted capture of them. I must help this pangolin to get out of trouble and let it survive. It was crushed by this sturdy rock, which has been very strong in the sun for a long time and may be easier to break on rainy days.";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "On this island, I actually caught the big lobster, then I added the other rich ingredients on the island to cook a seafood dinner.";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				return "There are all kinds of creatures in the ocean, and I have a desire to collect many things, such as beautiful starfish. I want to go to the beaches on this island to find out if I can collect 5 starfish.";
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				return "Crayfish breed very quickly in this environment, seriously damaging the food chain. Capture more... Target 100.";
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "A honeycomb was found in this wet swamp, and if possible, some honey can be obtained, but it is difficult to find flowers here. Well... there seems to be a place where flowers can be collected.";
			}
		}
		// Reached for tasks with no branch above, in any language.
		return null;
	}

	/// <summary>
	/// Returns the short title for the current step. HelpOldMan uses the same stage ranges as
	/// GetTaskNameContent, while FindSeaStar and Catch100Longxia build numbered titles from end.
	/// </summary>
	public static string GetTaskNameTaskTitle(HideTask hideTask, int end)
	{
		if (GameData.lang.Equals(Language.Chinese))
		{
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "捕捉甲鱼";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				if (end == 1)
				{
					return "帮助老者";
				}
				else if (end == 2)
				{
					return "寻找爱犬";
				}
				else if (end == 3)
				{
					return "给狗喝水";
				}
				else if (end == 4)
				{
					return "给狗吃肉";
				}
				else if (end == 5)
				{
					return "给狗包扎伤口";
				}
				else if (end >= 6 && end <= 8)
				{
					return "将狗带回老者身边";
				}
				else if (end == 9)
				{
					return "埋葬老人";
				}
				return "帮助老者";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "奇怪的水坑";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "帮助穿山甲";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "海鲜大餐";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				// Names the next starfish to find: end 2 gives the third (end + 1 = 3). End 0, or
				// 5 and above, gives the overall goal of five.
				if (end > 0 && end < 5)
				{
					return "收集第" + (end + 1) + "颗海星";
				}
				else
				{
					return "收集5颗海星";
				}
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				// Uses end itself as the number: end 3 gives crayfish number 3. End 0, or 101 and
				// above, gives the overall goal of 100.
				if (end > 0 && end < 101)
				{
					return "捕捉第" + end + "只小龙虾";
				}
				else
				{
					return "捕捉100只小龙虾";
				}
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "蜂蜜的诱惑";
			}
		}
		else if (GameData.lang.Equals(Language.ChineseFt))
		{
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "捕捉甲魚";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				if (end == 1)
				{
					return "幫助老者";
				}
				else if (end == 2)
				{
					return "尋找愛犬";
				}
				else if (end == 3)
				{
					return "給狗喝水";
				}
				else if (end == 4)
				{
					return "給狗吃肉";
				}
				else if (end == 5)
				{
					return "給狗包紮傷口";
				}
				else if (end >= 6 && end <= 8)
				{
					return "將狗帶回老者身邊";
				}
				else if (end == 9)
				{
					return "埋葬老人";
				}
				return "幫助老者";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "奇怪的水坑";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "幫助穿山甲";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "海鮮大餐";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				// Same numbering as the simplified branch: end 4 names the fifth starfish.
				if (end > 0 && end < 5)
				{
					return "收集第" + (end + 1) + "顆海星";
				}
				else
				{
					return "收集5顆海星";
				}
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				if (end > 0 && end < 101)
				{
					return "捕捉第" + end + "只小龍蝦";
				}
				else
				{
					return "捕捉100只小龍蝦";
				}
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "蜂蜜的誘惑";
			}
		}
		else
		{
			if (HideTask.CatchTurtle.Equals(hideTask))
			{
				return "Catch the turtle";
			}
			else if (HideTask.HelpOldMan.Equals(hideTask))
			{
				if (end == 1)
				{
					return "Help the old man";
				}
				else if (end == 2)
				{
					return "Find the dog";
				}
				else if (end == 3)
				{
					return "Give the dog some water";
				}
				else if (end == 4)
				{
					return "Give the dog some meat";
				}
				else if (end == 5)
				{
					return "Treat the dog";
				}
				else if (end >= 6 && end <= 8)
				{
					return "Bring the dog back";
				}
				else if (end == 9)
				{
					return "Bury the old man";
				}
				return "Help the old man";
			}
			else if (HideTask.SecretWater.Equals(hideTask))
			{
				return "The secret water";
			}
			else if (HideTask.HelpChuansanjia.Equals(hideTask))
			{
				return "Help the pangolin";
			}
			else if (HideTask.CookHaixianDacan.Equals(hideTask))
			{
				return "Seafood dinner";
			}
			else if (HideTask.FindSeaStar.Equals(hideTask))
			{
				// End 1 gives "No.2"; end 5 reaches the general five-starfish title.
				if (end > 0 && end < 5)
				{
					return "Get the No." + (end + 1) + " starfish";
				}
				else
				{
					return "Get 5 starfishs";
				}
			}
			else if (HideTask.Catch100Longxia.Equals(hideTask))
			{
				// End 100 names crayfish 100, while end 101 gives the overall goal.
				if (end > 0 && end < 101)
				{
					return "Capture the No." + end + " crayfish";
				}
				else
				{
					return "Capture 100 crayfishes";
				}
			}
			else if (HideTask.TasteOfHoney.Equals(hideTask))
			{
				return "The taste of honey";
			}
		}
		// Null for tasks without a title branch.
		return null;
	}

	/// <summary>
	/// Reads the menu title from hideTaskTitle by language index: 0 for Chinese, 1 for ChineseFt, 2
	/// for any other. Returns null if the task has no entry.
	/// </summary>
	public static string GetTaskNameMenuTitle(HideTask hideTask)
	{
		if (GameData.lang.Equals(Language.Chinese))
		{
			if (HideTaskContants.hideTaskTitle.ContainsKey(hideTask))
			{
				return HideTaskContants.hideTaskTitle[hideTask][0];
			}
		}
		else if (GameData.lang.Equals(Language.ChineseFt))
		{
			if (HideTaskContants.hideTaskTitle.ContainsKey(hideTask))
			{
				return HideTaskContants.hideTaskTitle[hideTask][1];
			}
		}
		else
		{
			if (HideTaskContants.hideTaskTitle.ContainsKey(hideTask))
			{
				return HideTaskContants.hideTaskTitle[hideTask][2];
			}
		}
		return null;
	}
}
