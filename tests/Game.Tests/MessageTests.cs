/*
 * Checks what the game shows the player in level 1: spoken lines, warning icons, the list of
 * gained, spent and needed items, and the fly-to-pack or fly-to-toolbar animation. It also covers
 * the task pointer, repeated remarks and the map markers. The helpers read the speech Text, the
 * nearest shown BaseCaijiWupi that matches a predicate, and the first row of
 * LookDetailNewManager's item list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MessageTests
	{
		static Text Speech { get { return LookTextManager.instance.textShow.GetComponent<Text> (); } }

		static BaseCaijiWupi Plant (System.Func<BaseCaijiWupi, bool> which)
		{
			// Picks the match nearest the player; First throws when nothing matches.
			return Level.Shown<BaseCaijiWupi> ().Where (which)
				.OrderBy (c => Vector3.Distance (c.transform.position, PeoplePlayer.instance.transform.position)).First ();
		}

		static TalkShowWupingItem Row0 { get { return LookDetailNewManager.instance.talkWupingItems [0]; } }

		[Fact]
		public void SpeechAndIconBubblesShowOverThePlayerFadeInAndHide ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (1);
			BaseCaijiWupi bark = Plant (c => c.needStoneKnife);
			bark.LookDetail ();
			// At 0.5 s the line is shown and almost fully faded in, and by 2.5 s it is hidden.
			Play.Wait (0.5f);
			Assert.Equal (BuildUtil.GetWupingMsg (Wuping.Shupi), Speech.text);
			Assert.True (Speech.gameObject.activeInHierarchy && Speech.color.a > 0.9f);
			Play.Wait (2f);
			Assert.False (Speech.gameObject.activeInHierarchy);

			LookImageManager bubble = LookImageManager.instance;
			Image icon = bubble.iconHeightImage.GetComponent<Image> ();
			// With no stone knife, the attempt shows the knife icon without the danger marker.
			bark.StartCaiji ();
			Assert.Equal ("IconUI/stoneKnifeIcon", icon.sprite.name);
			Assert.True (icon.gameObject.activeInHierarchy && !bubble.dangerTypeImage.gameObject.activeInHierarchy);
			ToolDefaultManager.instance.knife.SetSaveDataEnable (100);
			// After the knife is enabled and the health state is reloaded with these values, the
			// next attempt shows tiliIcon with the danger marker.
			HealthManager.instance.ReloadSaveData (800f, 500f, 30f, 80f);
			bark.StartCaiji ();
			Assert.Equal ("IconUI/tiliIcon", icon.sprite.name);
			Assert.True (bubble.dangerTypeImage.gameObject.activeInHierarchy);
			// Thirty FireGrass in hand makes the next attempt show the daizi icon instead, and the
			// bubble hides within 2.2 s.
			HandWupingManager.instance.AddHandThing (Wuping.FireGrass, 30);
			bark.StartCaiji ();
			Assert.Equal ("IconUI/daizi", icon.sprite.name);
			Play.Wait (2.2f);
			Assert.False (icon.gameObject.activeInHierarchy);
		}

		[Fact]
		public void ThePopupListsGainedSpentAndNeededItemsOffersWhereToFindAndGainsAndToolsFlyToPackAndToolbar ()
		{
			Play.NewRun ();
			GamePlayTests.EnterLevel (1);
			Plant (c => c.wupingName == Wuping.FireWood).StartCaiji ();
			Play.Wait (2.5f);
			// Gathering FireWood lists a gain of two, shown with the jiaIcon.
			Assert.Equal ("2", Row0.numText.text);
			Assert.Equal ("IconUI/jiaIcon", Row0.typeIcon.sprite.name);
			Assert.Equal (BuildUtil.GetWupingSprite (Wuping.FireWood).name, Row0.icon.sprite.name);
			LookImageFollowManager fly = LookImageFollowManager.instance;
			Assert.True (Play.Until (() => fly.rect.gameObject.activeInHierarchy, 2.5f));
			// The flying icon must get closer to the pack over half a second.
			float far = Vector3.Distance (fly.rect.position, fly.packageRect.position);
			Play.Wait (0.5f);
			Assert.True (Vector3.Distance (fly.rect.position, fly.packageRect.position) < far);

			// A lack of three Tengtiao is listed with the warnIcon and a shown alarm; LookAd then
			// says where to find the item.
			Assert.True (HandWupingManager.instance.CheckIfLoseCailiao (new Dictionary<Wuping, int> { { Wuping.Tengtiao, 3 } }));
			Assert.Equal ("IconUI/warnIcon", Row0.typeIcon.sprite.name);
			Assert.Equal ("3", Row0.numText.text);
			Assert.True (Row0.loseAlarmIcon.transform.parent.gameObject.activeInHierarchy);
			Row0.LookAd ();
			Assert.Equal (string.Format (LangUtil.GetValue (LangKey.LookWhereIsWuping), BuildUtil.GetWupingName (Wuping.Tengtiao)), LookAdTipManager.instance.tipText.text);
			Play.Click ("LookAdTipManager.CloseTip");

			BuildEnity knife = BuildUtil.GetBuildEnity (10);
			HandWupingManager.instance.AddHandThing (Wuping.SharpStone, 1);
			// The knife build spends the SharpStone and lists it with the jianIcon, and a second
			// row appears.
			HandWupingManager.instance.SureBuildThing (knife, null);
			HandWupingManager.instance.StartBuildThing ();
			Assert.Equal ("IconUI/jianIcon", Row0.typeIcon.sprite.name);
			Assert.True (LookDetailNewManager.instance.talkWupingItems [1].gameObject.activeSelf);
			PeoplePlayer.instance.ReadyStayBuild (BuildThing.StoneKnife);
			Play.Wait (3.2f);
			// Once the knife is built, its icon flies toward the toolbar rather than the pack.
			Assert.Equal ("IconUI/stoneKnifeIcon", fly.icon.sprite.name);
			far = Vector3.Distance (fly.rect.position, fly.toolDefaultRect.position);
			Play.Wait (0.5f);
			Assert.True (Vector3.Distance (fly.rect.position, fly.toolDefaultRect.position) < far);
		}

		[Fact]
		public void APointerPulsesOnANewTaskAndTheSurvivorRemarksWithoutRepeatingALine ()
		{
			Play.NewRun ();
			PrefsUtil.AddGoldLuoboNum (2);
			GamePlayTests.EnterLevel (1);
			Play.Click ("LookAdTipManager.OpenNewTaskTip");
			// This spends one of the two gold luobo that were added to open the new-task tip.
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			PointTipNewManager pointer = PointTipNewManager.instance;
			Assert.True (pointer.image.enabled);
			Assert.Equal (TaskManager.instance.smallItems [0].transform.position, pointer.rect.position);
			float alpha = pointer.image.color.a;
			Play.Wait (0.2f);
			// A changed alpha after 0.2 s shows that the pointer pulses; by 2.2 s it is hidden.
			Assert.NotEqual (alpha, pointer.image.color.a);
			Play.Wait (2f);
			Assert.False (pointer.image.enabled);

			string[] tired = { "I feel very tired", "I want to go to the camp to rest" };
			List<string> heard = new List<string> ();
			// Triggers the low-power remark up to 600 times, which is 120 s of play, and records
			// only shown texts that differ from the one before.
			for (int i = 0; i < 600 && heard.Count < 2; i++) {
				DeyeTalkManager.instance.DeyeTalk (DeyeTalkType.InLowPower);
				Play.Wait (0.2f);
				if (Speech.gameObject.activeInHierarchy && (heard.Count == 0 || heard.Last () != Speech.text)) heard.Add (Speech.text);
			}
			// Both lines must be heard, in either order, and no other line.
			Assert.Equal (tired.OrderBy (t => t), heard.OrderBy (t => t));
		}

		[Fact]
		public void MapMarkersShowTheDistanceStayOnTheEdgeAndALocatedThingBlinksAndGoes ()
		{
			Play.NewRun ();
			PrefsUtil.AddGoldLuoboNum (3);
			GamePlayTests.EnterLevel (1);
			Vector3 me = PeoplePlayer.instance.transform.position;
			// The marker is placed 100 units east of the player; its text reads "200m" and its
			// anchored x is 100.
			MapManager.instance.BuildNewItemShowIcon ("lubiao_1", me + new Vector3 (100f, 0f, 0f), 0, BuildUtil.GetMapSprite (MapThing.Lubiao));
			ItemShowIcon post = MapManager.instance.icons ["lubiao_1"];
			Assert.Equal ("200m", post.distanceText.text);
			Assert.Equal (100f, ((RectTransform)post.transform).anchoredPosition.x);

			LookAdTipManager.instance.OpenWupingWhereTip (Wuping.FireWood);
			Play.Click ("LookAdTipManager.CostGoldLuobo");
			// The markers that CostGoldLuobo adds for FireWood are the ones without a sprite.
			ItemShowIcon[] found = MapManager.instance.icons.Values.Where (i => i.GetIconSprite () == null).ToArray ();
			Assert.NotEmpty (found);
			Play.Wait (25f);
			// At 25 s they are fading, and by 31 s they are removed, while the lubiao_1 marker
			// stays.
			Assert.True (found [0].iconImage.color.a < 1f);
			Play.Wait (6f);
			Assert.DoesNotContain (MapManager.instance.icons.Values, found.Contains);
			Assert.Contains ("lubiao_1", MapManager.instance.icons.Keys);
		}
	}
}
