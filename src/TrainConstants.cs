/*
 * Static text tables for the numbered training tutorial. taskTitles gives the goal of each step
 * from 1 to 21 as a three-string array. The three introduction tables hold, one per language, the
 * narration lines for the steps that have any. All three introduction tables share the same
 * fifteen keys and the same number of lines per key, so an index valid in one is valid in the
 * others.
 */
using System.Collections.Generic;

/// <summary>
/// Every field is a public static Dictionary built when the type is first initialised. Keys are
/// step numbers, not positions, so a step without an entry must be checked with ContainsKey or
/// TryGetValue before indexing.
/// </summary>
public class TrainConstants
{	

	/// <summary>
	/// Keys run without gaps from 1 to 21, so steps 22 to 24, which only have narration, have no
	/// title. Within each array, position 0 is simplified Chinese, 1 is traditional Chinese and 2
	/// is English.
	/// </summary>
	public static Dictionary<int, string[]> taskTitles = new Dictionary<int, string[]>(){
		{1,new string[]{"收集18个大叶片","收集18個大葉片" ,"Get 18 big leaves"}},
		{2,new string[]{"收集4个藤条","收集4個藤條","Get 4 rattans"}},
		{3,new string[]{"搬运远处一个地上的大木头","搬運遠處一個地上的大木頭","Carry the solid wood"}},
		{4,new string[]{"搬运大木头到池塘边","搬運大木頭到池塘邊","Carry the solid wood to the pond"}},
		{5,new string[]{"建造一个营地","建造一個營地","Build a camp"}},
		{6,new string[]{"去池塘喝水","去池塘喝水","Go to the pond to drink water"}},
		{7,new string[]{"拾取一个坚固的石头","拾取一個堅固的石頭","Pick up a stone"}},
		{8,new string[]{"捕捉一只青蛙","捕捉一只青蛙","Catch a frog"}},
		{9,new string[]{"尝试用石头砸晕小鸟","嘗試用石頭砸暈小鳥","Shoot a bird"}},
		{10,new string[]{"收集一个坚固的小木棍","收集一個堅固的小木棍","Get a solid stick"}},
		{11,new string[]{"收集3个干草","收集3個乾草","Get 3 hay"}},
		{12,new string[]{"收集一个树脂","收集一個樹脂","Get a resin"}},
		{13,new string[]{"收集4个木材","收集4個木材","Get 4 wood"}},
		{14,new string[]{"在营地边生一个篝火","在營地邊生一個篝火","Make a campfire near the camp"}},
		{15,new string[]{"烹饪蛙肉","烹飪蛙肉","Cook the frog meat"}},
		{16,new string[]{"食用烤蛙肉","食用烤蛙肉","Eat the frog meat"}},
		{17,new string[]{"做一个捕鱼小陷阱","做一個捕魚小陷阱","Make a small fishing trap"}},
		{18,new string[]{"从篝火中取一个火把","從篝火中取一個火把","Take a torch from the campfire"}},
		{19,new string[]{"把陷阱放入池塘","把陷阱放入池塘","Put the trap into the pond"}},
		{20,new string[]{"去营地睡觉","去營地睡覺","Go to the camp to sleep"}},
		{21,new string[]{"去检查陷阱","去檢查陷阱","Check the trap"}},
	};

	/// <summary>
	/// Simplified Chinese narration. The keys skip steps (1, 3, 5, 6, 7, 9, 10, 15, 17, 18, 20 to
	/// 24), so a step without narration has no entry. Each array is that step's lines in display
	/// order; for example, step 10 has five lines.
	/// </summary>
	public static Dictionary<int, string[]> taskCnIntroduces = new Dictionary<int, string[]>(){
		{1,new string[]{"你好，埃德","欢迎来到求生训练营","在这里你需要学会一些基本的求生技巧","现在，请按照提示去建造一个营地"}},
		{3,new string[]{"你需要将营地搭建在水源附近","池塘边已有不少大的木头","再将远处的一个大木头搬运到池塘旁边"}},
		{5,new string[]{"材料齐全了,开始建造营地吧"}},
		{6,new string[]{"搭建营地非常消耗体力","现在去池塘里喝点水吧"}},
		{7,new string[]{"池塘边经常会有青蛙出来","你需要在地上捡一个石头进行捕捉"}},
		{9,new string[]{"很好，现在用石头尝试砸晕树上的鸟吧"}},
		{10,new string[]{"你已经做的很不错了","但是靠石头是无法捕捉小鸟的","不同的猎物需要用不同的工具捕捉","天快要暗下来了","你得赶紧去营地旁生个火"}},
		{15,new string[]{"很好，在天黑之前有火了","现在烹饪你的食物战利品吧"}},
		{17,new string[]{"好了,现在利用你剩的材料做一个捕鱼的陷阱吧"}},
		{18,new string[]{"等会把陷阱放池塘里","先从篝火中取一个火把照明"}},
		{20,new string[]{"希望明天有顿美味的早餐","该去营地休息睡觉了"}},
		{21,new string[]{"昨天晚上放的陷阱该去检查一下了"}},
		{22,new string[]{"太好了，一顿丰盛的早餐!"}},
		{23,new string[]{"埃德，你已经掌握了基本的求生技巧","在真正的求生环境中你将在非常辽阔的野外","碰到更加严峻的挑战","当然野外也会有更加丰富的资源和惊喜","点击地图可以求助你想要的东西"}},
		{24,new string[]{"现在去开始你真正的荒野求生之旅吧!","点击右上角人物状态栏开始你真正的挑战吧!"}},
	};

	/// <summary>
	/// Traditional Chinese version of the table above, with identical keys and line counts.
	/// </summary>
	public static Dictionary<int, string[]> taskCnFtIntroduces = new Dictionary<int, string[]>() {
		{1, new string[]{"你好，埃德","歡迎來到求生訓練營","在這裡你需要學會一些基本的求生技巧","現在，請按照提示去建造一個營地"}},
		{3, new string[]{"你需要將營地搭建在水源附近","池塘邊已有不少大的木頭","再將遠處的一個大木頭搬運到池塘旁邊"}},
		{5, new string[]{"材料齊全了,開始建造營地吧"}},
		{6, new string[]{"搭建營地非常消耗體力","現在去池塘裏喝點水吧"}},
		{7, new string[]{"池塘邊經常會有青蛙出來","你需要在地上撿一個石頭進行捕捉"}},
		{9, new string[]{"很好，現在用石頭嘗試砸暈樹上的鳥吧"}},
		{10, new string[]{"你已經做的很不錯了","但是靠石頭是無法捕捉小鳥的","不同的獵物需要用不同的工具捕捉","天快要暗下來了","你得趕緊去營地旁生個火"}},
		{15, new string[]{"很好，在天黑之前有火了","現在烹飪你的食物戰利品吧"}},
		{17, new string[]{"好了,現在利用你剩餘的材料做一個捕魚的陷阱吧"}},
		{18, new string[]{"等會把陷阱放池塘裏","先從篝火中取一個火把照明"}},
		{20, new string[]{"希望明天有頓美味的早餐","該去營地休息睡覺了"}},
		{21, new string[]{"昨天晚上放的陷阱該去檢查一下了"}},
		{22, new string[]{"太好了，一頓豐盛的早餐!"}},
		{23, new string[]{"埃德，你已經掌握了基本的求生技巧","在真正的求生環境中你將在非常遼闊的野外","碰到更加嚴峻的挑戰","當然野外也會有更加豐富的資源和驚喜","點擊地圖可以求助你想要的東西"}},
		{24, new string[]{"現在去開始你真正的荒野求生之旅吧!","點擊右上角人物狀態欄開始你真正的挑戰吧!"}},
	};

	/// <summary>
	/// English version, again with the same keys and line counts. TrainUtil.GetTrainTimeBet gives
	/// special delays for start values 23 and 24, both keys of these tables.
	/// </summary>
	public static Dictionary<int, string[]> taskEnIntroduces = new Dictionary<int, string[]>() {
		{1, new string[]{"Hello, Ed.", "Welcome to the survival training camp.", "Here you will learn some basic surviving skills","Now,please follow the prompts to build a camp."}},
		{3, new string[]{"You need to build a camp near the water.", "There are already some solid wood by the pond.", "Please carry another solid wood to the pond."}},
		{5, new string[]{"Materials are ready, Now build the camp."}},
		{6, new string[]{"Building a camp consumes a lot of energy.", "Go to have some water in the pond."}},
		{7, new string[]{"There will be frogs near the pond.", "You can use stones to capture them."}},
		{9, new string[]{"Well done. Now try to hit a bird by the stone."}},
		{10, new string[]{"You have done it so well.", "But you can\'t capture the bird with stones.", "Different preys,different tools.", "It is going to be dark.", "Please make a fire by the camp."}},
		{15, new string[]{"Well done, you have got fire before it is dark.", "Now cook your food."}},
		{17, new string[]{"Well,now use the materials to make a small fishing trap."}},
		{18, new string[]{"Later put the trap into water.", "Now pick a torch from the campfire first."}},
		{20, new string[]{"Hope there will be a big breakfrest tomorrow.", "It\'s time to go to sleep."}},
		{21, new string[]{"You should go to check the trap."}},
		{22, new string[]{"Great, a big breakfrest!"}},
		{23, new string[]{"Ed, you have mastered the basic surviving skills.", "The real environment will be in a vast expanse of wild.", "You will meet more serious challenges.", "Of course you will find more resouces and suprises.", "Click the map, it will help you find the things you want."}},
		{24, new string[]{"Go ahead for your wild survival!", "Click the top right corner to start challenge!"}},
	};
}
