/*
 * Picks a short remark for the player character to say for a given situation and shows it through
 * LookTextManager. Awake fills a table with one jagged array per talk type: entry 0 is simplified
 * Chinese, entry 1 is traditional Chinese and entry 2 is English, chosen by GameData.lang.
 * DeyeTalk passes a call through several checks, picks a line not yet used, splits it on '|' and
 * schedules each part with coroutines. A busy flag is cleared by a later coroutine, and until then
 * no new talk can start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeyeTalkManager : MonoBehaviour {
	
	public static DeyeTalkManager instance;

	/// <summary>
	/// The inner arrays can differ in length between languages. Any line index is drawn only within
	/// the chosen array.
	/// </summary>
	private Dictionary<DeyeTalkType, string[][]> speakTalks = new Dictionary<DeyeTalkType, string[][]> ();

	/// <summary>
	/// Line indexes already spoken, per talk type. They are never removed, so each index is spoken
	/// at most once per type for the life of this component.
	/// </summary>
	private Dictionary<DeyeTalkType, List<int>> hasTalks = new Dictionary<DeyeTalkType, List<int>> ();

	/// <summary>
	/// True from the start of a talk until EndDeyeTalk runs, and blocks new talks during that time.
	/// </summary>
	private bool deyeTalking;

	/// <summary>
	/// Cycles 1, 2, 0 across calls that pass the random check.
	/// </summary>
	private int count = 0;
	
	void Awake () {
		if (instance == null) {
			instance = this;
		}

		speakTalks.Add (DeyeTalkType.FireCook, new string[3][]);
		speakTalks[DeyeTalkType.FireCook][0] = new string[] { "我发誓以后一定会更加珍惜食物", "没有比在篝火边烹饪食物更开心的时候了", "终于可以吃东西了", "我敢说贝爷体验不到在篝火边的乐趣" , "我曾经有个朋友|他和我一起走亚马逊|后来他放弃了|然后我只有孤独一人行走了" , "如果我能自我调整|自我改变|我就能做成大事" , "在篝火边真温暖"};
		speakTalks[DeyeTalkType.FireCook][1] = new string[] { "我發誓以後一定會更加珍惜食物", "沒有比在篝火邊烹饪食物更開心的時候了", "終于可以吃東西了", "我敢說貝爺體驗不到在篝火邊的樂趣" , "我曾經有個朋友|他和我一起走亞馬遜|後來他放棄了|然後我只有孤獨一人行走了" ,  "如果我能自我調整|自我改變|我就能做成大事" , "在篝火邊真溫暖"};
		speakTalks [DeyeTalkType.FireCook] [2] = new string[] { "I will cherish food more", "Nothing is more fun|than cooking food at the campfire", "Delicious food~ Haha~", "If you allow yourself to adapt|and you allow yourself to change|then you are capable of just amazing things" };
		
		speakTalks.Add (DeyeTalkType.TinengDanger, new string[3][]);
		speakTalks[DeyeTalkType.TinengDanger][0] = new string[] { "我觉得我还可以被拯救一下", "好想回家~", "很多人都说我顺境吹牛皮|逆境讲道理|我现在什么都不想说", "我头晕的有点怀疑人生了~", "我好像看到幻觉了"};
		speakTalks[DeyeTalkType.TinengDanger][1] = new string[] { "我覺得我還可以被拯救一下", "好想回家~", "很多人都說我順境吹牛皮|逆境講道理|我現在什麽都不想說", "我頭暈的有點懷疑人生了~", "我好像看到幻覺了"};
		speakTalks [DeyeTalkType.TinengDanger] [2] = new string[] { "I am dizzy~", "Mmmm... fall|missing home a lot today", "I think I can still be saved", "I seem to see the illusion" };
		
		speakTalks.Add (DeyeTalkType.InHungry, new string[3][]);
		speakTalks[DeyeTalkType.InHungry][0] = new string[] { "肚子一直在咕咕叫", "有点怀念家里的大鸡腿了", "得找点东西吃了", "食物...食物...", "好想吃肉啊"};
		speakTalks[DeyeTalkType.InHungry][1] = new string[] { "肚子一直在咕咕叫", "有點懷念家裏的大雞腿了", "得找點東西吃了", "食物...食物...", "好想吃肉啊"};
		speakTalks [DeyeTalkType.InHungry] [2] = new string[] { "I'm so hungry", "How I wish I could have a drumstick", "Food...food...", "I really want to eat meat" };
		
		speakTalks.Add (DeyeTalkType.InThirsty, new string[3][]);
		speakTalks[DeyeTalkType.InThirsty][0] = new string[] { "嘴唇有点干裂了", "水...水...", "渴死了~~~", "渴得要晕倒了", "感觉身体在蒸发~"};
		speakTalks[DeyeTalkType.InThirsty][1] = new string[] { "嘴唇有點幹裂了", "水...水...", "渴死了~~~", "渴得要暈倒了", "感覺身體在蒸發~"};
		speakTalks [DeyeTalkType.InThirsty] [2] = new string[] { "I'm so thirsty", "I want to have a beer", "Water...water...",};
		
		speakTalks.Add (DeyeTalkType.InLowHealthy, new string[3][]);
		speakTalks[DeyeTalkType.InLowHealthy][0] = new string[] { "感觉有点虚弱了", "我应该是生病了吧", "好难受啊~", "我需要补充点营养"};
		speakTalks[DeyeTalkType.InLowHealthy][1] = new string[] { "感覺有點虛弱了", "我應該是生病了吧", "好難受啊~", "我需要補充點營養"};
		speakTalks [DeyeTalkType.InLowHealthy] [2] = new string[] { "Feeling a little weak", "I am sick", "So uncomfortable~" };
		
		speakTalks.Add (DeyeTalkType.InLowPower, new string[3][]);
		speakTalks[DeyeTalkType.InLowPower][0] = new string[] { "我感到很累~", "想去营地休息了", "有点走不动了", "累得要虚脱了"};
		speakTalks[DeyeTalkType.InLowPower][1] = new string[] { "我感到很累~", "想去營地休息了", "有點走不動了", "累得要虛脫了"};
		speakTalks [DeyeTalkType.InLowPower] [2] = new string[] { "I feel very tired", "I want to go to the camp to rest"};
		
		speakTalks.Add (DeyeTalkType.OutWhenRain, new string[3][]);
		speakTalks[DeyeTalkType.OutWhenRain][0] = new string[] { "被雨淋湿会感冒的", "下雨天,我还待在外面", "有必要的话我可以接一些水"};
		speakTalks[DeyeTalkType.OutWhenRain][1] = new string[] { "被雨淋濕會感冒的", "下雨天,我還待在外面", "有必要的話我可以接一些水"};
		speakTalks [DeyeTalkType.OutWhenRain] [2] = new string[] { "I will catch a cold", "It is raining now", "I can dance in the rain" };
		
		speakTalks.Add (DeyeTalkType.OutWhenNight, new string[3][]);
		speakTalks[DeyeTalkType.OutWhenNight][0] = new string[] { "天这么暗了,我还待在外面", "好冷清啊~~", "很多东西都看不清楚", "我最好还是待在营地里"};
		speakTalks[DeyeTalkType.OutWhenNight][1] = new string[] { "天這麽暗了,我還待在外面", "好冷清啊~~", "很多東西都看不清楚", "我最好還是待在營地裏"};
		speakTalks [DeyeTalkType.OutWhenNight] [2] = new string[] { "It is so dark now", "So quiet", "I can't see things clearly"};
		
		speakTalks.Add (DeyeTalkType.RunWithDangerAnimal, new string[3][]);
		speakTalks[DeyeTalkType.RunWithDangerAnimal][0] = new string[] { "我要镇定点~", "有火的话就不会怕野兽了", "遇到它是上帝对我的考验" , "好紧张,会不会死在这" , "真是害怕的要命啊~" , "我的亲娘啊~"};
		speakTalks[DeyeTalkType.RunWithDangerAnimal][1] = new string[] { "我要鎮定點~", "有火的話就不會怕野獸了", "遇到它是上帝對我的考驗" , "好緊張,會不會死在這", "真是害怕的要命啊~", "我的親娘啊~"};
		speakTalks [DeyeTalkType.RunWithDangerAnimal] [2] = new string[] { "I must calm down", "If I have a fire ~", "This is a test of God for me"};
		
		speakTalks.Add (DeyeTalkType.TrapCatchAnimal, new string[3][]);
		speakTalks[DeyeTalkType.TrapCatchAnimal][0] = new string[] { "真是幸运的一天", "太棒了!", "今天人品不错", "我能长期在这里生存", "Yes,yes,yeah~~yes!"};
		speakTalks[DeyeTalkType.TrapCatchAnimal][1] = new string[] { "真是幸運的一天", "太棒了!", "今天運氣不錯", "我能長期在這裏生存", "Yes,yes,yeah~~yes!"};
		speakTalks [DeyeTalkType.TrapCatchAnimal] [2] = new string[] { "Really lucky day!", "Perfect", "Thank God", "I can survive here for a long time", "Yes,yes,yeah~~yes!"};
		
		speakTalks.Add (DeyeTalkType.ToolCatchAnimal, new string[3][]);
		speakTalks[DeyeTalkType.ToolCatchAnimal][0] = new string[] { "这事贝尔能做吗", "哈哈,我是神射手", "我看中的猎物逃不出我的掌心" , "哈哈,我真是太厉害了", "干得不错!", "Yes,yes,yeah~~yes!"};
		speakTalks[DeyeTalkType.ToolCatchAnimal][1] = new string[] { "這事貝爾能做嗎", "哈哈,我是神射手", "我看中的獵物逃不出我的掌心" , "哈哈,我真是太厲害了", "幹得不錯!", "Yes,yes,yeah~~yes!"};
		speakTalks [DeyeTalkType.ToolCatchAnimal] [2] = new string[] { "Can Bell do this?", "Haha, I am a good shooter", "Nice one! haha~", "Well done!", "Yes,yes,yeah~~yes!"};
		
		speakTalks.Add (DeyeTalkType.TrapBroken, new string[3][]);
		speakTalks[DeyeTalkType.TrapBroken][0] = new string[] { "真是糟糕", "又要重新做过了", "oh~~ No!", "该死的~", "Fuck!", "Shit!" };
		speakTalks[DeyeTalkType.TrapBroken][1] = new string[] { "真是糟糕", "又要重新做過了", "oh~~ No!", "該死的~", "Fuck!", "Shit!" };
		speakTalks[DeyeTalkType.TrapBroken][2] = new string[] { "Really bad!", "I have to do it again.", "oh~~ No!", "Damn it!" , "Fuck!", "Shit!"};
	}

	public void DeyeTalk(DeyeTalkType talkType){
		// No talk happens at game level 0.
		if (GameData.gameLevel == 0) {
			return;
		}

		if (deyeTalking) {
			return;
		}
		
		if (!speakTalks.ContainsKey (talkType)) {
			return;
		}
		
		if (PeoplePlayer.instance.ifSleeping()) {
			return;
		}

		if (LookTextManager.instance.showTime > 0f) {
			return;
		}

		// Range(0, 10) returns 0 to 9, so 8 of the 10 values return here and about 20% of calls go
		// on.
		if (UnityEngine.Random.Range (0, 10) < 8) {
			return;
		}

		count++;
		
		// Only the call that wraps count back to 0 goes on. From a fresh start, the first two
		// passing calls return and the third speaks.
		if (count >= 3) {
			count = 0;
		}
		
		if (count % 3 > 0) {
			return;
		}
		
		string[] langTalks = null;
		
		// Any language other than the two Chinese settings uses the English array.
		if (Language.Chinese.Equals (GameData.lang)) {
			if (speakTalks [talkType].Length > 0) {
				langTalks = speakTalks [talkType] [0];
			}
		} else if (Language.ChineseFt.Equals (GameData.lang)) {
			if (speakTalks [talkType].Length > 1) {
				langTalks = speakTalks [talkType] [1];
			}
		} else {
			if (speakTalks [talkType].Length > 2) {
				langTalks = speakTalks [talkType] [2];
			}
		}
		
		if (langTalks != null && langTalks.Length > 0) {
			int lineIndex = UnityEngine.Random.Range (0, langTalks.Length);
			
			if(!hasTalks.ContainsKey(talkType)){
				hasTalks.Add(talkType , new List<int>());
			}
			
			// A repeated index ends the call without drawing again, so nothing is said this time.
			if(hasTalks[talkType].Contains(lineIndex)){
				return;
			}
			
			hasTalks[talkType].Add(lineIndex);
			
			// '|' separates parts that are shown one after another.
			string[] lineParts = langTalks [lineIndex].Split ('|');
			if (lineParts != null && lineParts.Length > 0) {
				deyeTalking = true;

				for (int i=0; i<lineParts.Length; i++) {
					// Parts start 3 seconds apart. For 4 parts that is 0.5, 3.5, 6.5 and 9.5
					// seconds, and each part is shown for 2.5 seconds.
					float waitTime = 0.5f + (i) * 3;
					StartCoroutine(StartDeyeTalk (lineParts [i] , waitTime));
				}

				// For 4 parts the flag is cleared at 0.5 + 4 * 3 = 12.5 seconds, which is 0.5
				// seconds after the last part's display ends.
				float endTime = 0.5f + lineParts.Length * 3;
				StartCoroutine(EndDeyeTalk (endTime));
			}
		}
	}

	/// <summary>
	/// Clears the busy flag after the whole line has been shown, allowing the next talk.
	/// </summary>
	IEnumerator EndDeyeTalk(float time){
		yield return new WaitForSeconds(time);

		deyeTalking = false;
	}
	
	IEnumerator StartDeyeTalk(string text , float waitTime){
		yield return new WaitForSeconds (waitTime);

		LookTextManager.instance.ShowLookTextWithTime (text , 2.5f);
	}
	
}
