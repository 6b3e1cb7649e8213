using System.Collections.Generic;

/// <summary>
/// Texts for LangKey in each language, read through LangUtil.GetValue. Every map holds every key:
/// a missing key gives null, and string.Format(null, ...) throws for the four format keys
/// (TheNumDay, HideTaskIsFinished, MainTaskSurviceDay, LookWhereIsWuping). Those keep exactly one
/// {0} and no other braces.
/// </summary>
public class LangValue
{
	/// <summary>
	/// Simplified Chinese.
	/// </summary>
	public static readonly Dictionary<LangKey, string> ChineseMap = new Dictionary<LangKey, string>()
	{
		// Ads, tasks and gold radishes
		{ LangKey.AdsIsGone, "广告暂时无法观看，请稍后再试" },
		{ LangKey.GiveNewAd, "获取一个新的任务？" },
		{ LangKey.SwitchAd, "更换这个任务？" },
		{ LangKey.NightToDay, "跳过黑夜，直接到天亮？" },
		{ LangKey.BuyDituMap, "解锁这个地区的完整地图？" },
		// {0} = item name
		{ LangKey.LookWhereIsWuping, "在地图上查看{0}在哪里？" },
		{ LangKey.PleaseRecharge, "金萝卜不够，请先充值" },
		{ LangKey.Recharging, "正在充值，请稍候..." },
		{ LangKey.WaitSave, "待保存" },
		// Level choice and loading
		{ LangKey.HomeSceneTraining, "求生训练营" },
		{ LangKey.HomeSceneDevelop, "敬请期待" },
		{ LangKey.NeedFinishFrontTask, "需要先完成前面的关卡" },
		// {0} = number of days
		{ LangKey.MainTaskSurviceDay, "主线任务：生存{0}天" },
		{ LangKey.UnFindAnyHideTask, "未发现的隐藏任务" },
		// {0} = hidden task title
		{ LangKey.HideTaskIsFinished, "隐藏任务“{0}”已完成" },
		{ LangKey.Loading, "加载中" },
		// Guide screens
		{ LangKey.HomeCatchTip1, "不同的猎物需要用不同的工具捕捉" },
		{ LangKey.HomeCatchTip2, "受惊的动物会躲回巢穴，走远一点它们还会出来" },
		{ LangKey.HomeTrapTip1, "陷阱放好后，第二天再来查看收获" },
		{ LangKey.HomeTrapTip2, "陷阱要放在合适的地方，也不要离营地太近" },
		{ LangKey.HomeTrapTip3, "同一个地方不能放太多陷阱" },
		// Day, saving and death
		// {0} = day number
		{ LangKey.TheNumDay, "第{0}天" },
		{ LangKey.DoSaving, "正在保存游戏..." },
		{ LangKey.AutoSaveGame, "正在自动保存..." },
		{ LangKey.SaveGameSuccess, "保存成功" },
		{ LangKey.DoQuiting, "正在退出..." },
		{ LangKey.CanNotSaveByDangerBody, "体能处于危险状态，不能保存游戏" },
		{ LangKey.BeSeeByDangerAnimal, "危险动物正盯着你，现在不能这样做" },
		{ LangKey.IAmDieByHungry, "死于饥饿" },
		{ LangKey.IAmDieByThirsty, "死于口渴" },
		{ LangKey.IAmDieBySick, "死于疾病" },
		// Rankings
		{ LangKey.ServiveRanking1, "太厉害了！你的生存天数排名第一！" },
		{ LangKey.ServiveRanking10, "你的生存天数进入了前10名！" },
		{ LangKey.ServiveRanking100, "你的生存天数进入了前100名！" },
		{ LangKey.ServiveRanking1000, "你的生存天数进入了前1000名！" },
		{ LangKey.ServiveRanking10000, "你的生存天数已上榜，继续加油！" },
		// Player remarks
		{ LangKey.CanNotPutThere, "这里不能放置" },
		{ LangKey.IHaveOne, "我已经有一个了" },
		{ LangKey.ItCanUseALongTime, "这个工具还能用很久" },
		{ LangKey.MakeTooMuch, "我已经带不下更多了" },
		{ LangKey.PackageIsFull, "背包已满" },
		{ LangKey.YingdiIsFull, "营地的储物空间已满" },
		{ LangKey.SoBusyNow, "我现在正忙着呢" },
		{ LangKey.DangerAnimalLookAtMe, "有野兽盯着我，得小心点" },
		{ LangKey.BetterToYingdiKill, "最好把猎物带回营地再宰杀" },
		{ LangKey.FireIsBig, "火已经烧得够旺了" },
		{ LangKey.IsBroken, "过滤器已经坏了" },
		{ LangKey.ThisThingIsNone, "暂时找不到这种东西" },
		{ LangKey.AwayFromFrog, "离远一点，青蛙还会出来的" },
		{ LangKey.SoBeautifulSeaStar, "好漂亮的海星，多收集几个吧" },
		{ LangKey.SoLuckToGetDalongxia, "运气真好，抓到大龙虾了！可以做海鲜大餐了" },
		// Throwing tools
		{ LangKey.StoneCanKillSmallAnimal, "坚固的石头，可以砸晕小动物" },
		{ LangKey.StoneIsBroken, "石头碎了" },
		{ LangKey.ArrowIsBroken, "箭断了" },
		{ LangKey.ZhuchaIsBroken, "竹叉断了" },
		{ LangKey.ThrowsBadWay, "这样扔是抓不到猎物的" },
		{ LangKey.TheAnimalCantUseStone, "石头对这种动物没用" },
		{ LangKey.TheAnimalCantUseArrow, "弓箭对这种动物没用" },
		{ LangKey.TheAnimalCantUseBabomFork, "竹叉对这种动物没用" },
		// Traps
		{ LangKey.NothingInTrap, "陷阱里什么也没有" },
		{ LangKey.ThisTrapIsNotGoodHere, "这个陷阱放在这里不太合适" },
		{ LangKey.ThisTrapTooCloseYingdi, "陷阱离营地太近，动物不敢过来" },
		{ LangKey.TooManyTrapsHere, "这附近的陷阱太多了" },
	};

	/// <summary>
	/// Traditional Chinese, same keys and order as ChineseMap.
	/// </summary>
	public static readonly Dictionary<LangKey, string> ChineseFantiMap = new Dictionary<LangKey, string>()
	{
		// Ads, tasks and gold radishes
		{ LangKey.AdsIsGone, "廣告暫時無法觀看，請稍後再試" },
		{ LangKey.GiveNewAd, "獲取一個新的任務？" },
		{ LangKey.SwitchAd, "更換這個任務？" },
		{ LangKey.NightToDay, "跳過黑夜，直接到天亮？" },
		{ LangKey.BuyDituMap, "解鎖這個地區的完整地圖？" },
		// {0} = item name
		{ LangKey.LookWhereIsWuping, "在地圖上查看{0}在哪裡？" },
		{ LangKey.PleaseRecharge, "金蘿蔔不夠，請先充值" },
		{ LangKey.Recharging, "正在充值，請稍候..." },
		{ LangKey.WaitSave, "待保存" },
		// Level choice and loading
		{ LangKey.HomeSceneTraining, "求生訓練營" },
		{ LangKey.HomeSceneDevelop, "敬請期待" },
		{ LangKey.NeedFinishFrontTask, "需要先完成前面的關卡" },
		// {0} = number of days
		{ LangKey.MainTaskSurviceDay, "主線任務：生存{0}天" },
		{ LangKey.UnFindAnyHideTask, "未發現的隱藏任務" },
		// {0} = hidden task title
		{ LangKey.HideTaskIsFinished, "隱藏任務「{0}」已完成" },
		{ LangKey.Loading, "載入中" },
		// Guide screens
		{ LangKey.HomeCatchTip1, "不同的獵物需要用不同的工具捕捉" },
		{ LangKey.HomeCatchTip2, "受驚的動物會躲回巢穴，走遠一點它們還會出來" },
		{ LangKey.HomeTrapTip1, "陷阱放好後，第二天再來查看收穫" },
		{ LangKey.HomeTrapTip2, "陷阱要放在合適的地方，也不要離營地太近" },
		{ LangKey.HomeTrapTip3, "同一個地方不能放太多陷阱" },
		// Day, saving and death
		// {0} = day number
		{ LangKey.TheNumDay, "第{0}天" },
		{ LangKey.DoSaving, "正在保存遊戲..." },
		{ LangKey.AutoSaveGame, "正在自動保存..." },
		{ LangKey.SaveGameSuccess, "保存成功" },
		{ LangKey.DoQuiting, "正在退出..." },
		{ LangKey.CanNotSaveByDangerBody, "體能處於危險狀態，不能保存遊戲" },
		{ LangKey.BeSeeByDangerAnimal, "危險動物正盯著你，現在不能這樣做" },
		{ LangKey.IAmDieByHungry, "死於飢餓" },
		{ LangKey.IAmDieByThirsty, "死於口渴" },
		{ LangKey.IAmDieBySick, "死於疾病" },
		// Rankings
		{ LangKey.ServiveRanking1, "太厲害了！你的生存天數排名第一！" },
		{ LangKey.ServiveRanking10, "你的生存天數進入了前10名！" },
		{ LangKey.ServiveRanking100, "你的生存天數進入了前100名！" },
		{ LangKey.ServiveRanking1000, "你的生存天數進入了前1000名！" },
		{ LangKey.ServiveRanking10000, "你的生存天數已上榜，繼續加油！" },
		// Player remarks
		{ LangKey.CanNotPutThere, "這裡不能放置" },
		{ LangKey.IHaveOne, "我已經有一個了" },
		{ LangKey.ItCanUseALongTime, "這個工具還能用很久" },
		{ LangKey.MakeTooMuch, "我已經帶不下更多了" },
		{ LangKey.PackageIsFull, "背包已滿" },
		{ LangKey.YingdiIsFull, "營地的儲物空間已滿" },
		{ LangKey.SoBusyNow, "我現在正忙著呢" },
		{ LangKey.DangerAnimalLookAtMe, "有野獸盯著我，得小心點" },
		{ LangKey.BetterToYingdiKill, "最好把獵物帶回營地再宰殺" },
		{ LangKey.FireIsBig, "火已經燒得夠旺了" },
		{ LangKey.IsBroken, "過濾器已經壞了" },
		{ LangKey.ThisThingIsNone, "暫時找不到這種東西" },
		{ LangKey.AwayFromFrog, "離遠一點，青蛙還會出來的" },
		{ LangKey.SoBeautifulSeaStar, "好漂亮的海星，多收集幾個吧" },
		{ LangKey.SoLuckToGetDalongxia, "運氣真好，抓到大龍蝦了！可以做海鮮大餐了" },
		// Throwing tools
		{ LangKey.StoneCanKillSmallAnimal, "堅固的石頭，可以砸暈小動物" },
		{ LangKey.StoneIsBroken, "石頭碎了" },
		{ LangKey.ArrowIsBroken, "箭斷了" },
		{ LangKey.ZhuchaIsBroken, "竹叉斷了" },
		{ LangKey.ThrowsBadWay, "這樣扔是抓不到獵物的" },
		{ LangKey.TheAnimalCantUseStone, "石頭對這種動物沒用" },
		{ LangKey.TheAnimalCantUseArrow, "弓箭對這種動物沒用" },
		{ LangKey.TheAnimalCantUseBabomFork, "竹叉對這種動物沒用" },
		// Traps
		{ LangKey.NothingInTrap, "陷阱裡什麼也沒有" },
		{ LangKey.ThisTrapIsNotGoodHere, "這個陷阱放在這裡不太合適" },
		{ LangKey.ThisTrapTooCloseYingdi, "陷阱離營地太近，動物不敢過來" },
		{ LangKey.TooManyTrapsHere, "這附近的陷阱太多了" },
	};

	/// <summary>
	/// English, same keys and order as ChineseMap.
	/// </summary>
	public static readonly Dictionary<LangKey, string> EnglishMap = new Dictionary<LangKey, string>()
	{
		// Ads, tasks and gold radishes
		{ LangKey.AdsIsGone, "The ad is not available. Try again later." },
		{ LangKey.GiveNewAd, "Get a new task?" },
		{ LangKey.SwitchAd, "Change this task?" },
		{ LangKey.NightToDay, "Skip the night until morning?" },
		{ LangKey.BuyDituMap, "Unlock the full map of this area?" },
		// {0} = item name
		{ LangKey.LookWhereIsWuping, "Show where to find {0} on the map?" },
		{ LangKey.PleaseRecharge, "Not enough gold radishes. Please recharge." },
		{ LangKey.Recharging, "Recharging, please wait..." },
		{ LangKey.WaitSave, "Unsaved" },
		// Level choice and loading
		{ LangKey.HomeSceneTraining, "Training Camp" },
		{ LangKey.HomeSceneDevelop, "Coming Soon" },
		{ LangKey.NeedFinishFrontTask, "Finish the previous level first." },
		// {0} = number of days
		{ LangKey.MainTaskSurviceDay, "Main task: survive {0} days" },
		{ LangKey.UnFindAnyHideTask, "Undiscovered hidden task" },
		// {0} = hidden task title
		{ LangKey.HideTaskIsFinished, "Hidden task \"{0}\" is finished." },
		{ LangKey.Loading, "Loading" },
		// Guide screens
		{ LangKey.HomeCatchTip1, "Different prey needs different tools." },
		{ LangKey.HomeCatchTip2, "Scared animals hide in their dens. Step back and they will come out again." },
		{ LangKey.HomeTrapTip1, "Set a trap and come back the next day to check it." },
		{ LangKey.HomeTrapTip2, "Put traps in the right place, not too close to the camp." },
		{ LangKey.HomeTrapTip3, "Don't put too many traps in one place." },
		// Day, saving and death
		// {0} = day number
		{ LangKey.TheNumDay, "Day {0}" },
		{ LangKey.DoSaving, "Saving the game..." },
		{ LangKey.AutoSaveGame, "Auto saving..." },
		{ LangKey.SaveGameSuccess, "Game saved." },
		{ LangKey.DoQuiting, "Quitting..." },
		{ LangKey.CanNotSaveByDangerBody, "Can't save the game in such a weak state." },
		{ LangKey.BeSeeByDangerAnimal, "A dangerous animal is watching you. Not now!" },
		{ LangKey.IAmDieByHungry, "Died of hunger" },
		{ LangKey.IAmDieByThirsty, "Died of thirst" },
		{ LangKey.IAmDieBySick, "Died of sickness" },
		// Rankings
		{ LangKey.ServiveRanking1, "Amazing! You are No.1 in survival days!" },
		{ LangKey.ServiveRanking10, "Your survival days are in the top 10!" },
		{ LangKey.ServiveRanking100, "Your survival days are in the top 100!" },
		{ LangKey.ServiveRanking1000, "Your survival days are in the top 1000!" },
		{ LangKey.ServiveRanking10000, "You are on the survival ranking. Keep going!" },
		// Player remarks
		{ LangKey.CanNotPutThere, "Can't put it here." },
		{ LangKey.IHaveOne, "I already have one." },
		{ LangKey.ItCanUseALongTime, "It can still be used for a long time." },
		{ LangKey.MakeTooMuch, "I can't carry any more." },
		{ LangKey.PackageIsFull, "The bag is full." },
		{ LangKey.YingdiIsFull, "The camp storage is full." },
		{ LangKey.SoBusyNow, "I'm busy right now." },
		{ LangKey.DangerAnimalLookAtMe, "A wild beast is watching me. Be careful!" },
		{ LangKey.BetterToYingdiKill, "Better take it back to the camp to kill it." },
		{ LangKey.FireIsBig, "The fire is big enough." },
		{ LangKey.IsBroken, "The filter is broken." },
		{ LangKey.ThisThingIsNone, "Can't find any of this now." },
		{ LangKey.AwayFromFrog, "Step back, the frog will come out again." },
		{ LangKey.SoBeautifulSeaStar, "What a beautiful starfish! Let's collect more." },
		{ LangKey.SoLuckToGetDalongxia, "So lucky to get a big lobster! Time for a seafood dinner." },
		// Throwing tools
		{ LangKey.StoneCanKillSmallAnimal, "A solid stone. It can knock out small animals." },
		{ LangKey.StoneIsBroken, "The stone is broken." },
		{ LangKey.ArrowIsBroken, "The arrow is broken." },
		{ LangKey.ZhuchaIsBroken, "The bamboo fork is broken." },
		{ LangKey.ThrowsBadWay, "A throw like this won't catch anything." },
		{ LangKey.TheAnimalCantUseStone, "Stones don't work on this animal." },
		{ LangKey.TheAnimalCantUseArrow, "Arrows don't work on this animal." },
		{ LangKey.TheAnimalCantUseBabomFork, "The bamboo fork doesn't work on this animal." },
		// Traps
		{ LangKey.NothingInTrap, "There is nothing in the trap." },
		{ LangKey.ThisTrapIsNotGoodHere, "This trap is not good here." },
		{ LangKey.ThisTrapTooCloseYingdi, "The trap is too close to the camp. Animals won't come." },
		{ LangKey.TooManyTrapsHere, "Too many traps around here." },
	};
}
