using System.Collections.Generic;

/// <summary>
/// Game-wide tables. Level 0 is the training and has no entry in the scene tables; the places are
/// levels 1 to 4. Scalars are const because MonoBehaviour field initializers read them, and the
/// tables use no Unity API, so the static initialization is safe on any thread.
/// </summary>
public class Constants
{
	// 投掷 throwing: start power of stone and fork (the bow gets 1.5 times) and the fall per second
	public const float MyPower = 10f;
	public const float Gravity = 10f;

	/// <summary>
	/// Build number of this version; a greater number from the update service means a newer one.
	/// </summary>
	public const int VersionCurrent = 10;

	// 营养 nutrition: minimum sums of meat, fruit and carbohydrate food eaten over the last days;
	// less costs health at dawn and shows the warning icons
	public const float FoodMeatMax = 200f;
	public const float FoodFruitMax = 150f;
	public const float FoodCo3Max = 150f;

	// 危险 danger: below these food, water or health values the game cannot be saved. The hints
	// warn at 3x, 2.5x and 2x, so these stay below 333, 240 and 50 (maxima 1000, 600, 100).
	public const float shiwuDangerMax = 100f;
	public const float waterDangerMax = 60f;
	public const float healthDangerMax = 20f;

	/// <summary>
	/// Per level: [0] icon path, [1..3] name CN/FT/EN, [4..6] description CN/FT/EN.
	/// A level missing here is shown as "in development" and cannot be played.
	/// </summary>
	public static readonly Dictionary<int, string[]> sceneInfoMap = new Dictionary<int, string[]>()
	{
		{ 1, new string[]{ "SceneUI/scene1Icon", "迷失丛林", "迷失叢林", "Lost Jungle",
			"茂密的丛林里有池塘和竹林，淡水和食物都不难找到，是开始荒野求生的好地方。",
			"茂密的叢林裏有池塘和竹林，淡水和食物都不難找到，是開始荒野求生的好地方。",
			"A dense jungle with ponds and bamboo. Fresh water and food are easy to find, a good place to start surviving." } },
		{ 2, new string[]{ "SceneUI/scene2Icon", "非洲草原", "非洲草原", "African Savanna",
			"干旱的草原上很难找到水源，猴面包树和仙人柱是宝贵的水分来源，还要小心凶猛的野兽。",
			"乾旱的草原上很難找到水源，猴麵包樹和仙人柱是寶貴的水分來源，還要小心兇猛的野獸。",
			"Water is rare on the dry savanna. Baobabs and cacti are precious sources of water. Beware of wild beasts." } },
		{ 3, new string[]{ "SceneUI/scene3Icon", "荒岛海滩", "荒島海灘", "Island Beach",
			"被大海包围的海岛，海水需要过滤才能饮用，海滩上有椰子、螃蟹和各种海鲜。",
			"被大海包圍的海島，海水需要過濾才能飲用，海灘上有椰子、螃蟹和各種海鮮。",
			"An island surrounded by the sea. Seawater must be filtered before drinking. The beaches are full of coconuts, crabs and seafood." } },
		{ 4, new string[]{ "SceneUI/scene4Icon", "潮湿沼泽", "潮濕沼澤", "Wet Swamp",
			"潮湿的沼泽里到处是浑浊的水和茂密的水草，小龙虾和黄鳝很多，但水里也潜伏着危险。",
			"潮濕的沼澤裏到處是渾濁的水和茂密的水草，小龍蝦和黃鱔很多，但水裏也潛伏著危險。",
			"Muddy water and thick weeds everywhere. Crayfish and eels are plenty, but danger lurks in the water." } },
	};

	/// <summary>
	/// Levels that must be finished (status 2 or more) before a level opens. Level 1 has none, so a
	/// fresh save can play it right away.
	/// </summary>
	public static readonly Dictionary<int, int[]> sceneNeedFinishMap = new Dictionary<int, int[]>()
	{
		{ 2, new int[]{ 1 } },
		{ 3, new int[]{ 2 } },
		{ 4, new int[]{ 3 } },
	};

	/// <summary>
	/// Price in gold radishes of the levels that start locked (status -1).
	/// </summary>
	public static readonly Dictionary<int, int> sceneBuyMap = new Dictionary<int, int>()
	{
		{ 2, 100 },
		{ 3, 200 },
		{ 4, 300 },
	};

	/// <summary>
	/// Map image of each level (Resources sprite path); every level 1 to 4 needs one.
	/// </summary>
	public static readonly Dictionary<int, string> sceneDituMap = new Dictionary<int, string>()
	{
		{ 1, "DituUI/ditu1" },
		{ 2, "DituUI/ditu2" },
		{ 3, "DituUI/ditu3" },
		{ 4, "DituUI/ditu4" },
	};

	/// <summary>
	/// Map size and world area: [0] width, [1] height of the map image in UI pixels, [2] left,
	/// [3] right (world x), [4] top, [5] bottom (world z). Left and right, top and bottom differ.
	/// </summary>
	public static readonly Dictionary<int, float[]> sceneDituWHMap = new Dictionary<int, float[]>()
	{
		{ 1, new float[]{ 1000f, 800f, -150f, 150f, 120f, -120f } },
		{ 2, new float[]{ 1000f, 800f, -150f, 150f, 120f, -120f } },
		{ 3, new float[]{ 1000f, 800f, -150f, 150f, 120f, -120f } },
		{ 4, new float[]{ 1000f, 800f, -150f, 150f, 120f, -120f } },
	};

	/// <summary>
	/// The two hidden tasks of each level; the level detail reads exactly [0] and [1].
	/// </summary>
	public static readonly Dictionary<int, HideTask[]> sceneHideTaskMap = new Dictionary<int, HideTask[]>()
	{
		{ 1, new HideTask[]{ HideTask.CatchTurtle, HideTask.HelpOldMan } },
		{ 2, new HideTask[]{ HideTask.SecretWater, HideTask.HelpChuansanjia } },
		{ 3, new HideTask[]{ HideTask.CookHaixianDacan, HideTask.FindSeaStar } },
		{ 4, new HideTask[]{ HideTask.Catch100Longxia, HideTask.TasteOfHoney } },
	};

	/// <summary>
	/// Days to survive for the main task of each level (status 1 becomes 2).
	/// </summary>
	public static readonly Dictionary<int, int> sceneMainTaskDayMap = new Dictionary<int, int>()
	{
		{ 1, 10 },
		{ 2, 15 },
		{ 3, 20 },
		{ 4, 30 },
	};

	/// <summary>
	/// Perfect-clear reward text CN/FT/EN; the rewards themselves are in HealthManager and
	/// HandWupingManager.
	/// </summary>
	public static readonly Dictionary<int, string[]> scenePerfectJiangliMap = new Dictionary<int, string[]>()
	{
		{ 1, new string[]{ "所有关卡中食物上限+100", "所有關卡中食物上限+100", "Food max +100 in all levels" } },
		{ 2, new string[]{ "所有关卡中水分上限+50", "所有關卡中水分上限+50", "Water max +50 in all levels" } },
		{ 3, new string[]{ "所有关卡中健康上限+10", "所有關卡中健康上限+10", "Health max +10 in all levels" } },
		{ 4, new string[]{ "所有关卡中背包容量+5", "所有關卡中背包容量+5", "Bag space +5 in all levels" } },
	};

	// ---------------------------------------------------------------------------------------
	// 放置物 placed things. The keys of traps, builds, otherPuts, floorAnimal and waterPuts are
	// merged by name into one map when a level loads, so no name may appear twice across them
	// (BuildThing and Wuping share many names).
	// ---------------------------------------------------------------------------------------

	/// <summary>
	/// Trap items that can be put down, with their prefab (BaseTrapWupi, trapType = key).
	/// </summary>
	public static readonly Dictionary<Wuping, string> traps = new Dictionary<Wuping, string>()
	{
		{ Wuping.SmallWaterTrap, "Prefab/Trap/SmallWaterTrap" },
		{ Wuping.SmallBirdTrap, "Prefab/Trap/SmallBirdTrap" },
		{ Wuping.BigWaterTrap, "Prefab/Trap/BigWaterTrap" },
		{ Wuping.BigBirdTrap, "Prefab/Trap/BigBirdTrap" },
		{ Wuping.StoneTrap, "Prefab/Trap/StoneTrap" },
		{ Wuping.BigAnimalTrap, "Prefab/Trap/BigAnimalTrap" },
		{ Wuping.YeziTrap, "Prefab/Trap/YeziTrap" },
		{ Wuping.XiaTrap, "Prefab/Trap/XiaTrap" },
	};

	/// <summary>
	/// Trap item to its build, used to check the place it is put in.
	/// </summary>
	public static readonly Dictionary<Wuping, BuildThing> trapBuildMap = new Dictionary<Wuping, BuildThing>()
	{
		{ Wuping.SmallWaterTrap, BuildThing.SmallWaterTrap },
		{ Wuping.SmallBirdTrap, BuildThing.SmallBirdTrap },
		{ Wuping.BigWaterTrap, BuildThing.BigWaterTrap },
		{ Wuping.BigBirdTrap, BuildThing.BigBirdTrap },
		{ Wuping.StoneTrap, BuildThing.StoneTrap },
		{ Wuping.BigAnimalTrap, BuildThing.BigAnimalTrap },
		{ Wuping.YeziTrap, BuildThing.YeziTrap },
		{ Wuping.XiaTrap, BuildThing.XiaTrap },
	};

	/// <summary>
	/// Saved buildings rebuilt on load, by BuildThing name (same prefabs as BuildUtil).
	/// </summary>
	public static readonly Dictionary<BuildThing, string> builds = new Dictionary<BuildThing, string>()
	{
		{ BuildThing.Fire, "Prefab/Build/Fire" },
		{ BuildThing.GreenHouse, "Prefab/Build/Yingdi1" },
		{ BuildThing.StoneHouse, "Prefab/Build/Yingdi2" },
		{ BuildThing.YunshanLeafHouse, "Prefab/Build/Yingdi3" },
		{ BuildThing.Guolvqi, "Prefab/Build/Guolvqi" },
		{ BuildThing.Lubiao, "Prefab/Build/Lubiao" },
	};

	/// <summary>
	/// Empty containers put down to catch rain (BaseBoxWupi, boxType = key).
	/// </summary>
	public static readonly Dictionary<Wuping, string> otherPuts = new Dictionary<Wuping, string>()
	{
		{ Wuping.BambooBox, "Prefab/Box/BambooBox" },
		{ Wuping.ShupiBox, "Prefab/Box/ShupiBox" },
	};

	/// <summary>
	/// Full containers: a box saved full is rebuilt from the empty box prefab, which turns itself
	/// full again. Also picks the water sound when one is taken.
	/// </summary>
	public static readonly Dictionary<Wuping, string> waterPuts = new Dictionary<Wuping, string>()
	{
		{ Wuping.BambooBoxWithWater, "Prefab/Box/BambooBox" },
		{ Wuping.ShupiBoxWithWater, "Prefab/Box/ShupiBox" },
	};

	/// <summary>
	/// Carcasses carried on the ground and cut at the camp (BaseFloorWupi, wupingName = key).
	/// Every key is also a needKill key.
	/// </summary>
	public static readonly Dictionary<Wuping, string> floorAnimal = new Dictionary<Wuping, string>()
	{
		{ Wuping.PigObj, "Prefab/FloorAnimal/PigObj" },
	};

	/// <summary>
	/// Animals cut with the stone knife, and what they give; the counts add up to the bag space
	/// needed.
	/// </summary>
	public static readonly Dictionary<Wuping, Dictionary<Wuping, int>> needKill = new Dictionary<Wuping, Dictionary<Wuping, int>>()
	{
		{ Wuping.BirdObject, new Dictionary<Wuping, int>(){ { Wuping.LittleMeatFresh, 1 } } },
		{ Wuping.LaoshuObj, new Dictionary<Wuping, int>(){ { Wuping.LittleMeatFresh, 1 } } },
		{ Wuping.SijiaosheObj, new Dictionary<Wuping, int>(){ { Wuping.LittleMeatFresh, 1 } } },
		{ Wuping.TuziObj, new Dictionary<Wuping, int>(){ { Wuping.LittleMeatFresh, 2 } } },
		{ Wuping.HainiaoObj, new Dictionary<Wuping, int>(){ { Wuping.BigMeatFresh, 1 } } },
		{ Wuping.SanjiBirdObj, new Dictionary<Wuping, int>(){ { Wuping.BigMeatFresh, 1 }, { Wuping.LittleMeatFresh, 1 } } },
		{ Wuping.YeyaObj, new Dictionary<Wuping, int>(){ { Wuping.BigMeatFresh, 1 }, { Wuping.LittleMeatFresh, 1 } } },
		{ Wuping.PigObj, new Dictionary<Wuping, int>(){ { Wuping.GreatMeatFresh, 2 }, { Wuping.BigMeatFresh, 2 }, { Wuping.LittleMeatFresh, 2 } } },
	};

	/// <summary>
	/// Items opened by hand, and what they give.
	/// </summary>
	public static readonly Dictionary<Wuping, Wuping> needOpen = new Dictionary<Wuping, Wuping>()
	{
		{ Wuping.YeziGuoshi, Wuping.YeziGuorou },
	};

	// ---------------------------------------------------------------------------------------
	// 食物 food
	// ---------------------------------------------------------------------------------------

	/// <summary>
	/// Every food and drink: [0] display scale (trap, fire, camp rack), [1] eating time in
	/// seconds, [2] food, [3] water, [4] health gained. Raw food that must be cooked first gives
	/// nothing itself.
	/// </summary>
	public static readonly Dictionary<Wuping, float[]> foodParam = new Dictionary<Wuping, float[]>()
	{
		// 采集 gathered
		{ Wuping.GrassJiaobai, new float[]{ 0.6f, 2f, 35f, 5f, 0f } },
		{ Wuping.GrassYecaomei, new float[]{ 0.5f, 1f, 20f, 15f, 0f } },
		{ Wuping.GrassMoguFresh, new float[]{ 0.5f, 0f, 0f, 0f, 0f } },
		{ Wuping.GrassZushun, new float[]{ 0.6f, 2f, 30f, 5f, 0f } },
		{ Wuping.Shengjiang, new float[]{ 0.5f, 1f, 5f, 0f, 3f } },
		{ Wuping.Digua, new float[]{ 0.6f, 2f, 60f, 5f, 0f } },
		{ Wuping.YunaiFresh, new float[]{ 0.6f, 0f, 0f, 0f, 0f } },
		{ Wuping.Beilei, new float[]{ 0.5f, 1f, 25f, 5f, 0f } },
		{ Wuping.Lajiao, new float[]{ 0.5f, 1f, 5f, 0f, 1f } },
		{ Wuping.Houmianbao, new float[]{ 0.6f, 2f, 50f, 10f, 0f } },
		{ Wuping.HoumianbaoGen, new float[]{ 0.6f, 2f, 10f, 60f, 0f } },
		{ Wuping.XianrenzhuGuoshi, new float[]{ 0.5f, 2f, 30f, 20f, 0f } },
		{ Wuping.Yelvcao, new float[]{ 0.5f, 1f, 10f, 25f, 0f } },
		{ Wuping.Bingcao, new float[]{ 0.5f, 1f, 10f, 30f, 0f } },
		{ Wuping.YeziGuoshi, new float[]{ 0.6f, 0f, 0f, 0f, 0f } },
		{ Wuping.YeziGuorou, new float[]{ 0.5f, 2f, 40f, 30f, 0f } },
		{ Wuping.Haicao, new float[]{ 0.5f, 1f, 15f, 5f, 0f } },
		{ Wuping.Niaodan, new float[]{ 0.5f, 1f, 40f, 0f, 0f } },
		{ Wuping.Fengmi, new float[]{ 0.5f, 2f, 40f, 0f, 2f } },
		// 生的 raw, cooked on the fire
		{ Wuping.FrogMeatFresh, new float[]{ 0.5f, 0f, 0f, 0f, 0f } },
		{ Wuping.FishMeatFresh, new float[]{ 0.7f, 0f, 0f, 0f, 0f } },
		{ Wuping.LittleMeatFresh, new float[]{ 0.5f, 0f, 0f, 0f, 0f } },
		{ Wuping.BigMeatFresh, new float[]{ 0.7f, 0f, 0f, 0f, 0f } },
		{ Wuping.GreatMeatFresh, new float[]{ 0.8f, 0f, 0f, 0f, 0f } },
		{ Wuping.JiayuFresh, new float[]{ 0.8f, 0f, 0f, 0f, 0f } },
		{ Wuping.SeaLuyuFresh, new float[]{ 0.8f, 0f, 0f, 0f, 0f } },
		{ Wuping.HaixiaFresh, new float[]{ 0.5f, 0f, 0f, 0f, 0f } },
		{ Wuping.PangxieFresh, new float[]{ 0.6f, 0f, 0f, 0f, 0f } },
		{ Wuping.YezixieFresh, new float[]{ 0.7f, 0f, 0f, 0f, 0f } },
		{ Wuping.DalongxiaFresh, new float[]{ 0.9f, 0f, 0f, 0f, 0f } },
		{ Wuping.HuangshanFresh, new float[]{ 0.6f, 0f, 0f, 0f, 0f } },
		{ Wuping.XiaolongxiaFresh, new float[]{ 0.5f, 0f, 0f, 0f, 0f } },
		{ Wuping.NianyuFresh, new float[]{ 0.8f, 0f, 0f, 0f, 0f } },
		// 小鱼小虾 small catches, eaten as they are
		{ Wuping.LittleFishMeat, new float[]{ 0.5f, 1f, 30f, 5f, 0f } },
		{ Wuping.ShrimpMeat, new float[]{ 0.4f, 1f, 10f, 0f, 0f } },
		// 烤熟的 cooked
		{ Wuping.GrassMoguCanEat, new float[]{ 0.5f, 2f, 30f, 0f, 1f } },
		{ Wuping.YunaiCanEat, new float[]{ 0.6f, 2f, 70f, 0f, 0f } },
		{ Wuping.FrogMeatCanEat, new float[]{ 0.5f, 2f, 40f, 0f, 0f } },
		{ Wuping.FishMeatCanEat, new float[]{ 0.7f, 3f, 70f, 5f, 0f } },
		{ Wuping.LittleMeatCanEat, new float[]{ 0.5f, 2f, 50f, 0f, 0f } },
		{ Wuping.BigMeatCanEat, new float[]{ 0.7f, 3f, 100f, 0f, 0f } },
		{ Wuping.GreatMeatCanEat, new float[]{ 0.8f, 4f, 150f, 0f, 2f } },
		{ Wuping.JiayuCanEat, new float[]{ 0.8f, 4f, 120f, 5f, 3f } },
		{ Wuping.SeaLuyuCanEat, new float[]{ 0.8f, 3f, 80f, 5f, 0f } },
		{ Wuping.HaixiaCanEat, new float[]{ 0.5f, 2f, 30f, 0f, 0f } },
		{ Wuping.PangxieCanEat, new float[]{ 0.6f, 2f, 45f, 0f, 0f } },
		{ Wuping.YezixieCanEat, new float[]{ 0.7f, 3f, 90f, 0f, 1f } },
		{ Wuping.DalongxiaCanEat, new float[]{ 0.9f, 4f, 150f, 0f, 3f } },
		{ Wuping.HuangshanCanEat, new float[]{ 0.6f, 2f, 60f, 0f, 0f } },
		{ Wuping.XiaolongxiaCanEat, new float[]{ 0.5f, 1f, 20f, 0f, 0f } },
		{ Wuping.NianyuCanEat, new float[]{ 0.8f, 3f, 90f, 5f, 0f } },
		// 饮用水 drinking water
		{ Wuping.BambooBoxWithWater, new float[]{ 0.6f, 2f, 0f, 80f, 0f } },
		{ Wuping.ShupiBoxWithWater, new float[]{ 0.6f, 2f, 0f, 60f, 0f } },
		// 菜肴 dishes, health as in their build description
		{ Wuping.CookSenlinShanzhen, new float[]{ 0.8f, 4f, 120f, 40f, 4f } },
		{ Wuping.CookShengjiangHongmeiTang, new float[]{ 0.8f, 4f, 60f, 60f, 9f } },
		{ Wuping.CookWaterFish, new float[]{ 0.8f, 4f, 150f, 40f, 5f } },
		{ Wuping.CookTuziDunZushun, new float[]{ 0.8f, 4f, 160f, 30f, 6f } },
		{ Wuping.CookSanjiDunMogu, new float[]{ 0.8f, 4f, 180f, 30f, 9f } },
		{ Wuping.CookFrogZhou, new float[]{ 0.8f, 4f, 150f, 30f, 3f } },
		{ Wuping.CookXunRou, new float[]{ 0.8f, 4f, 250f, 0f, 3f } },
		{ Wuping.CookShala, new float[]{ 0.8f, 3f, 80f, 50f, 4f } },
		{ Wuping.CookPidan, new float[]{ 0.7f, 3f, 80f, 0f, 6f } },
		{ Wuping.CookShanjiDunYeguo, new float[]{ 0.8f, 4f, 170f, 40f, 6f } },
		{ Wuping.CookTurouDunYeguo, new float[]{ 0.8f, 4f, 170f, 50f, 6f } },
		{ Wuping.CookWaterLuyu, new float[]{ 0.8f, 4f, 130f, 40f, 3f } },
		{ Wuping.CookSeaBirdDinner, new float[]{ 0.8f, 4f, 200f, 40f, 6f } },
		{ Wuping.CookZhusunDunYunai, new float[]{ 0.8f, 4f, 150f, 30f, 2f } },
		{ Wuping.CookSercetPangxie, new float[]{ 0.8f, 4f, 160f, 0f, 3f } },
		{ Wuping.CookDelisLongxia, new float[]{ 0.9f, 4f, 220f, 30f, 6f } },
		{ Wuping.CookHaixianDacan, new float[]{ 0.9f, 5f, 300f, 40f, 10f } },
		{ Wuping.CookMalaXiaolongxia, new float[]{ 0.8f, 4f, 180f, 0f, 2f } },
		{ Wuping.CookHexianhui, new float[]{ 0.8f, 4f, 200f, 40f, 4f } },
		{ Wuping.CookYeyaDunZushun, new float[]{ 0.8f, 4f, 180f, 30f, 6f } },
		{ Wuping.CookYeweiYunaiZhou, new float[]{ 0.8f, 4f, 220f, 30f, 3f } },
		{ Wuping.CookFengmiBing, new float[]{ 0.8f, 4f, 250f, 0f, 6f } },
		{ Wuping.CookFengmiJiang, new float[]{ 0.7f, 3f, 100f, 60f, 10f } },
	};

	/// <summary>
	/// Raw to cooked, on the fire.
	/// </summary>
	public static readonly Dictionary<Wuping, Wuping> cookMap = new Dictionary<Wuping, Wuping>()
	{
		{ Wuping.FrogMeatFresh, Wuping.FrogMeatCanEat },
		{ Wuping.FishMeatFresh, Wuping.FishMeatCanEat },
		{ Wuping.LittleMeatFresh, Wuping.LittleMeatCanEat },
		{ Wuping.BigMeatFresh, Wuping.BigMeatCanEat },
		{ Wuping.GreatMeatFresh, Wuping.GreatMeatCanEat },
		{ Wuping.JiayuFresh, Wuping.JiayuCanEat },
		{ Wuping.SeaLuyuFresh, Wuping.SeaLuyuCanEat },
		{ Wuping.HaixiaFresh, Wuping.HaixiaCanEat },
		{ Wuping.PangxieFresh, Wuping.PangxieCanEat },
		{ Wuping.YezixieFresh, Wuping.YezixieCanEat },
		{ Wuping.DalongxiaFresh, Wuping.DalongxiaCanEat },
		{ Wuping.HuangshanFresh, Wuping.HuangshanCanEat },
		{ Wuping.XiaolongxiaFresh, Wuping.XiaolongxiaCanEat },
		{ Wuping.NianyuFresh, Wuping.NianyuCanEat },
		{ Wuping.GrassMoguFresh, Wuping.GrassMoguCanEat },
		{ Wuping.YunaiFresh, Wuping.YunaiCanEat },
	};

	/// <summary>
	/// Items with a cook button: the cookMap keys.
	/// </summary>
	public static readonly List<Wuping> needFire = new List<Wuping>()
	{
		Wuping.FrogMeatFresh, Wuping.FishMeatFresh, Wuping.LittleMeatFresh, Wuping.BigMeatFresh,
		Wuping.GreatMeatFresh, Wuping.JiayuFresh, Wuping.SeaLuyuFresh, Wuping.HaixiaFresh,
		Wuping.PangxieFresh, Wuping.YezixieFresh, Wuping.DalongxiaFresh, Wuping.HuangshanFresh,
		Wuping.XiaolongxiaFresh, Wuping.NianyuFresh, Wuping.GrassMoguFresh, Wuping.YunaiFresh,
	};

	/// <summary>
	/// Items with an eat button. Water boxes are drunk with their own button.
	/// </summary>
	public static readonly List<Wuping> canEat = new List<Wuping>()
	{
		// 生吃 raw
		Wuping.GrassJiaobai, Wuping.GrassYecaomei, Wuping.GrassZushun, Wuping.Shengjiang, Wuping.Digua,
		Wuping.Beilei, Wuping.Lajiao, Wuping.Houmianbao, Wuping.HoumianbaoGen, Wuping.XianrenzhuGuoshi,
		Wuping.Yelvcao, Wuping.Bingcao, Wuping.YeziGuorou, Wuping.Haicao, Wuping.Niaodan, Wuping.Fengmi,
		Wuping.LittleFishMeat, Wuping.ShrimpMeat,
		// 烤熟 cooked
		Wuping.GrassMoguCanEat, Wuping.YunaiCanEat, Wuping.FrogMeatCanEat, Wuping.FishMeatCanEat,
		Wuping.LittleMeatCanEat, Wuping.BigMeatCanEat, Wuping.GreatMeatCanEat, Wuping.JiayuCanEat,
		Wuping.SeaLuyuCanEat, Wuping.HaixiaCanEat, Wuping.PangxieCanEat, Wuping.YezixieCanEat,
		Wuping.DalongxiaCanEat, Wuping.HuangshanCanEat, Wuping.XiaolongxiaCanEat, Wuping.NianyuCanEat,
		// 菜肴 dishes
		Wuping.CookSenlinShanzhen, Wuping.CookShengjiangHongmeiTang, Wuping.CookWaterFish,
		Wuping.CookTuziDunZushun, Wuping.CookSanjiDunMogu, Wuping.CookFrogZhou, Wuping.CookXunRou,
		Wuping.CookShala, Wuping.CookPidan, Wuping.CookShanjiDunYeguo, Wuping.CookTurouDunYeguo,
		Wuping.CookWaterLuyu, Wuping.CookSeaBirdDinner, Wuping.CookZhusunDunYunai,
		Wuping.CookSercetPangxie, Wuping.CookDelisLongxia, Wuping.CookHaixianDacan,
		Wuping.CookMalaXiaolongxia, Wuping.CookHexianhui, Wuping.CookYeyaDunZushun,
		Wuping.CookYeweiYunaiZhou, Wuping.CookFengmiBing, Wuping.CookFengmiJiang,
	};

	// 食物类别 food groups of the nutrition check. Raw food that is cooked counts by its cooked
	// form, so the lists hold the cooked forms, the raw-edible food and the dishes.

	/// <summary>
	/// Meat group (protein).
	/// </summary>
	public static readonly List<Wuping> meatFood = new List<Wuping>()
	{
		Wuping.FrogMeatCanEat, Wuping.FishMeatCanEat, Wuping.LittleMeatCanEat, Wuping.BigMeatCanEat,
		Wuping.GreatMeatCanEat, Wuping.JiayuCanEat, Wuping.SeaLuyuCanEat, Wuping.HaixiaCanEat,
		Wuping.PangxieCanEat, Wuping.YezixieCanEat, Wuping.DalongxiaCanEat, Wuping.HuangshanCanEat,
		Wuping.XiaolongxiaCanEat, Wuping.NianyuCanEat,
		Wuping.LittleFishMeat, Wuping.ShrimpMeat, Wuping.Beilei, Wuping.Niaodan,
		Wuping.CookWaterFish, Wuping.CookTuziDunZushun, Wuping.CookSanjiDunMogu, Wuping.CookFrogZhou,
		Wuping.CookXunRou, Wuping.CookPidan, Wuping.CookShanjiDunYeguo, Wuping.CookTurouDunYeguo,
		Wuping.CookWaterLuyu, Wuping.CookSeaBirdDinner, Wuping.CookSercetPangxie,
		Wuping.CookDelisLongxia, Wuping.CookHaixianDacan, Wuping.CookMalaXiaolongxia,
		Wuping.CookHexianhui, Wuping.CookYeyaDunZushun, Wuping.CookYeweiYunaiZhou,
	};

	/// <summary>
	/// Fruit and vegetable group.
	/// </summary>
	public static readonly List<Wuping> fruitFood = new List<Wuping>()
	{
		Wuping.GrassYecaomei, Wuping.GrassZushun, Wuping.GrassMoguCanEat, Wuping.Shengjiang,
		Wuping.Lajiao, Wuping.Houmianbao, Wuping.HoumianbaoGen, Wuping.XianrenzhuGuoshi,
		Wuping.Yelvcao, Wuping.Bingcao, Wuping.YeziGuoshi, Wuping.YeziGuorou, Wuping.Haicao,
		Wuping.CookSenlinShanzhen, Wuping.CookShengjiangHongmeiTang, Wuping.CookTuziDunZushun,
		Wuping.CookSanjiDunMogu, Wuping.CookShala, Wuping.CookShanjiDunYeguo,
		Wuping.CookTurouDunYeguo, Wuping.CookWaterLuyu, Wuping.CookSeaBirdDinner,
		Wuping.CookZhusunDunYunai, Wuping.CookDelisLongxia, Wuping.CookMalaXiaolongxia,
		Wuping.CookYeyaDunZushun, Wuping.CookFengmiJiang,
	};

	/// <summary>
	/// Carbohydrate group.
	/// </summary>
	public static readonly List<Wuping> co3Food = new List<Wuping>()
	{
		Wuping.GrassJiaobai, Wuping.Digua, Wuping.YunaiCanEat, Wuping.Fengmi,
		Wuping.CookSenlinShanzhen, Wuping.CookFrogZhou, Wuping.CookZhusunDunYunai,
		Wuping.CookYeweiYunaiZhou, Wuping.CookFengmiBing, Wuping.CookFengmiJiang,
	};

	/// <summary>
	/// Raw meat and fish hung on the camp rack when stored (one rack slot per unit).
	/// </summary>
	public static readonly List<Wuping> homeMeats = new List<Wuping>()
	{
		Wuping.FrogMeatFresh, Wuping.FishMeatFresh, Wuping.LittleMeatFresh, Wuping.BigMeatFresh,
		Wuping.GreatMeatFresh, Wuping.JiayuFresh, Wuping.SeaLuyuFresh, Wuping.HaixiaFresh,
		Wuping.PangxieFresh, Wuping.YezixieFresh, Wuping.DalongxiaFresh, Wuping.HuangshanFresh,
		Wuping.XiaolongxiaFresh, Wuping.NianyuFresh, Wuping.LittleFishMeat, Wuping.ShrimpMeat,
	};

	/// <summary>
	/// Dishes made at the fire, with the food groups they count for (0 meat, 1 fruit, 2
	/// carbohydrate, the ids of PlaceManager.AddFoodHistory). A key here is shown on the fire
	/// while it cooks.
	/// </summary>
	public static readonly Dictionary<Wuping, int[]> cookFoodTypeMap = new Dictionary<Wuping, int[]>()
	{
		{ Wuping.CookSenlinShanzhen, new int[]{ 1, 2 } },
		{ Wuping.CookShengjiangHongmeiTang, new int[]{ 1 } },
		{ Wuping.CookWaterFish, new int[]{ 0 } },
		{ Wuping.CookTuziDunZushun, new int[]{ 0, 1 } },
		{ Wuping.CookSanjiDunMogu, new int[]{ 0, 1 } },
		{ Wuping.CookFrogZhou, new int[]{ 0, 2 } },
		{ Wuping.CookXunRou, new int[]{ 0 } },
		{ Wuping.CookShala, new int[]{ 1 } },
		{ Wuping.CookPidan, new int[]{ 0 } },
		{ Wuping.CookShanjiDunYeguo, new int[]{ 0, 1 } },
		{ Wuping.CookTurouDunYeguo, new int[]{ 0, 1 } },
		{ Wuping.CookWaterLuyu, new int[]{ 0, 1 } },
		{ Wuping.CookSeaBirdDinner, new int[]{ 0, 1 } },
		{ Wuping.CookZhusunDunYunai, new int[]{ 1, 2 } },
		{ Wuping.CookSercetPangxie, new int[]{ 0 } },
		{ Wuping.CookDelisLongxia, new int[]{ 0, 1 } },
		{ Wuping.CookHaixianDacan, new int[]{ 0 } },
		{ Wuping.CookMalaXiaolongxia, new int[]{ 0, 1 } },
		{ Wuping.CookHexianhui, new int[]{ 0 } },
		{ Wuping.CookYeyaDunZushun, new int[]{ 0, 1 } },
		{ Wuping.CookYeweiYunaiZhou, new int[]{ 0, 2 } },
		{ Wuping.CookFengmiBing, new int[]{ 2 } },
		{ Wuping.CookFengmiJiang, new int[]{ 1, 2 } },
	};

	/// <summary>
	/// Builds made on the spot (no prefab) to the item they put in the bag.
	/// </summary>
	public static readonly Dictionary<BuildThing, Wuping> stayBuildMap = new Dictionary<BuildThing, Wuping>()
	{
		// 陷阱 traps
		{ BuildThing.SmallWaterTrap, Wuping.SmallWaterTrap },
		{ BuildThing.SmallBirdTrap, Wuping.SmallBirdTrap },
		{ BuildThing.BigWaterTrap, Wuping.BigWaterTrap },
		{ BuildThing.BigBirdTrap, Wuping.BigBirdTrap },
		{ BuildThing.StoneTrap, Wuping.StoneTrap },
		{ BuildThing.BigAnimalTrap, Wuping.BigAnimalTrap },
		{ BuildThing.YeziTrap, Wuping.YeziTrap },
		{ BuildThing.XiaTrap, Wuping.XiaTrap },
		// 材料和容器 rope and containers
		{ BuildThing.ShuLine, Wuping.ShuLine },
		{ BuildThing.BambooBox, Wuping.BambooBox },
		{ BuildThing.ShupiBox, Wuping.ShupiBox },
		{ BuildThing.BambooBoxWithWater, Wuping.BambooBoxWithWater },
		// 菜肴 dishes
		{ BuildThing.CookSenlinShanzhen, Wuping.CookSenlinShanzhen },
		{ BuildThing.CookShengjiangHongmeiTang, Wuping.CookShengjiangHongmeiTang },
		{ BuildThing.CookWaterFish, Wuping.CookWaterFish },
		{ BuildThing.CookTuziDunZushun, Wuping.CookTuziDunZushun },
		{ BuildThing.CookSanjiDunMogu, Wuping.CookSanjiDunMogu },
		{ BuildThing.CookFrogZhou, Wuping.CookFrogZhou },
		{ BuildThing.CookXunRou, Wuping.CookXunRou },
		{ BuildThing.CookShala, Wuping.CookShala },
		{ BuildThing.CookPidan, Wuping.CookPidan },
		{ BuildThing.CookShanjiDunYeguo, Wuping.CookShanjiDunYeguo },
		{ BuildThing.CookTurouDunYeguo, Wuping.CookTurouDunYeguo },
		{ BuildThing.CookWaterLuyu, Wuping.CookWaterLuyu },
		{ BuildThing.CookSeaBirdDinner, Wuping.CookSeaBirdDinner },
		{ BuildThing.CookZhusunDunYunai, Wuping.CookZhusunDunYunai },
		{ BuildThing.CookSercetPangxie, Wuping.CookSercetPangxie },
		{ BuildThing.CookDelisLongxia, Wuping.CookDelisLongxia },
		{ BuildThing.CookHaixianDacan, Wuping.CookHaixianDacan },
		{ BuildThing.CookMalaXiaolongxia, Wuping.CookMalaXiaolongxia },
		{ BuildThing.CookHexianhui, Wuping.CookHexianhui },
		{ BuildThing.CookYeyaDunZushun, Wuping.CookYeyaDunZushun },
		{ BuildThing.CookYeweiYunaiZhou, Wuping.CookYeweiYunaiZhou },
		{ BuildThing.CookFengmiBing, Wuping.CookFengmiBing },
		{ BuildThing.CookFengmiJiang, Wuping.CookFengmiJiang },
	};

	// ---------------------------------------------------------------------------------------
	// 容器 containers
	// ---------------------------------------------------------------------------------------

	/// <summary>
	/// Empty to full with clean water (rain, pond). One to one: the reverse lookup takes the first
	/// match.
	/// </summary>
	public static readonly Dictionary<Wuping, Wuping> boxMap = new Dictionary<Wuping, Wuping>()
	{
		{ Wuping.BambooBox, Wuping.BambooBoxWithWater },
		{ Wuping.ShupiBox, Wuping.ShupiBoxWithWater },
	};

	/// <summary>
	/// Sea or muddy water that must be filtered, to the empty container got back when it is poured
	/// out.
	/// </summary>
	public static readonly Dictionary<Wuping, Wuping> boxGuolvMap = new Dictionary<Wuping, Wuping>()
	{
		{ Wuping.BambooBoxWithDirtyWater, Wuping.BambooBox },
		{ Wuping.BambooBoxWithSeaWater, Wuping.BambooBox },
		{ Wuping.ShupiBoxWithDirtyWater, Wuping.ShupiBox },
		{ Wuping.ShupiBoxWithSeaWater, Wuping.ShupiBox },
	};
}
