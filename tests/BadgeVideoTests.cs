/*
 * Drives the start program through Harness to check badges, the badge banner and rewards, videos
 * and downloads, the screenshot gallery, build instructions, and the UK and US location boxes.
 * Tests read the rendered screen, the StandIn.Records log and fields of singletons such as
 * BadgeManager.BM and LocationManager.LM. Some call badge checks and location checks directly
 * instead of tapping. Harness.Boot is called again within a test to compare settings such as
 * --language, --location and --debug.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Badges and rewards, videos, the gallery and location.</summary>
public class BadgeVideoTests
{
	/// <summary>
	/// First throws when no badge has that name, so a misspelt name fails the test rather than
	/// giving null.
	/// </summary>
	static Badge Badge(string name) { return BadgeManager.BM.badges.First(b => b.Name == name); }

	/// <summary>
	/// Returns the image name of each page dot in screen order. For example, a line "Dot: [image
	/// circle]" splits at "image " into "Dot: [" and "circle]", and TrimEnd leaves "circle".
	/// </summary>
	static string[] Dots(string screen) { return screen.Split('\n').Where(l => l.Contains("Dot: [image")).Select(l => l.Split("image ")[1].TrimEnd(']')).ToArray(); }

	/// <summary>
	/// Counts the badge analytics records in the log, one for each badge earned.
	/// </summary>
	static int Earned() { return StandIn.Records.Count(r => r.StartsWith("analytics: badges_collected_")); }

	[Fact]
	public void EarnedBadgeShowsInBannerGridAndDetail()
	{
		Harness.Boot();
		Harness.Run("tap Push Notifications");
		Assert.Contains("Badge Name: \"Push Fan\"", Harness.Screen());
		Assert.Contains("analytics: badges_collected_1 {}", StandIn.Records);

		string grid = Harness.Run("tap Badges", "show");
		// Nine badges exist and one is earned, so all nine tiles show and eight of them carry a
		// lock.
		Assert.Contains("Progress Text: \"1 / 9 BADGES\"", grid);
		Assert.Equal(9, grid.Split('\n').Count(l => l.Contains("Badge Tile: [image ")));
		Assert.Equal(8, grid.Split('\n').Count(l => l.Contains("Lock: [image")));

		// Tile #6 opens the detail page, and its requirement text matches the Push Fan badge
		// earned above.
		string detail = Harness.Run("tap Badge Tile #6", "show");
		Assert.Contains("== Badges_Requirements ==", detail);
		Assert.Contains("Requirements: \"Turn on push notifications\"", detail);
		Assert.Contains("state: Badges", Harness.Run("tap Close", "state"));
	}

	[Fact]
	public void GridTilePlaysThroughLoadingAndBackReturns()
	{
		Harness.Boot();
		string screen = Harness.Run("tap Videos", "show");
		Assert.Equal(3, screen.Split('\n').Count(l => l.Contains("Video Tile: [image ")));

		// The third tile passes through the loading screen before the movie plays, and playing it
		// earns Video Fan.
		screen = Harness.Run("tap Video Tile #3", "show");
		Assert.Contains("== LoadingVideo ==", screen);
		Assert.Contains("Loading: \"Loading video...\"", screen);
		Assert.Contains("movie: https://videos.example/howto_en.mp4", StandIn.Records);
		Assert.True(Badge("Video Fan").bCompleted);
		Assert.Contains("state: Videos", Harness.Run("back", "state"));
		Assert.Contains("Pack Tile: [The Simpsons Fun]", Harness.Run("tap Packs", "tap Fun Packs", "show"));
	}

	[Fact]
	public void ScreenshotsPageAndInstructionsPassTheGate()
	{
		Harness.Boot();
		string screen = Harness.Run("tap Packs", "tap Level Packs", "tap Marty McFly", "tap Gallery", "show");
		Assert.Contains("== ScreenShot ==", screen);
		Assert.Contains("Shot: [image 71201_0]", screen);
		Assert.DoesNotContain("71201_1", screen);
		// Three dots for three shots, with the current one drawn as a dot and the rest as circles.
		// The > button moves the dot and the shot together.
		Assert.Equal(new[] { "dot", "circle", "circle" }, Dots(screen));
		screen = Harness.Run("tap >", "show");
		Assert.Contains("Shot: [image 71201_1]", screen);
		Assert.Equal(new[] { "circle", "dot", "circle" }, Dots(screen));
		Assert.DoesNotContain("71201_0", screen);
		Assert.Contains("state: Packs", Harness.Run("back", "state"));

		screen = Harness.Run("tap Build / Rebuild", "show");
		Assert.Contains("Shot: [image 71201_0]", screen);
		// The build gallery has two shots. The title text holds a line break, which Screen prints
		// as " | ".
		Assert.Equal(new[] { "dot", "circle" }, Dots(screen));
		Assert.Contains("[Build Instructions]", screen);
		Assert.Contains("Build Title: \"Build / | Rebuild\"", screen);
		screen = Harness.Run("tap Build Instructions", "show");
		Assert.Contains("Question: \"How old are you?\"", screen);
		Assert.DoesNotContain(StandIn.Records, r => r.StartsWith("open URL"));
		// The instructions PDF is held behind the age gate, and age 15 passes it.
		Harness.Run("tap Choose Age", "tap Age 15", "tap Submit");
		Assert.Contains("open URL: https://instructions.example/71201.pdf", StandIn.Records);
	}

	[Fact]
	public void UKLocationAndTheDebugToggle()
	{
		Harness.Boot("--location", "51.5,-0.1");
		// London falls inside the UK box and outside the US one. Without --debug, no UK toggle is
		// shown.
		Assert.True(LocationManager.bInUk);
		Assert.False(LocationManager.LM.bInUS);
		Assert.DoesNotContain("UK Toggle", Harness.Screen());

		Harness.Boot("--debug");
		// bInUk is static, yet a new boot without --location is expected to reset it to false. The
		// debug toggle then flips it, and the trailer switches to the UK cut.
		Assert.False(LocationManager.bInUk);
		Assert.Contains("UK Toggle: [NOT IN UK]", Harness.Screen());
		Assert.Contains("UK Toggle: [IN UK]", Harness.Run("tap UK Toggle", "show"));
		Assert.True(LocationManager.bInUk);
		Assert.Contains("movie: https://videos.example/trailer_uk.mp4", Harness.Run("tap Videos", "tap Video Tile"));
	}

	[Fact]
	public void EachBadgeTypesCheckEarnsItsBadgeOnce()
	{
		Harness.Boot();
		BadgeManager bm = BadgeManager.BM;
		(string[], Action)[] steps =
		{
			(new[] { "Pack Viewer" }, () => Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson")),
			(new[] { "Collector", "Simpsons Fan" }, () => Harness.Run("tap Collection")),
			(new[] { "Wisher" }, () => Harness.Run("tap Wish List")),
			(new[] { "Scanner" }, bm.BadgeScanCheck),
			(new[] { "Video Fan" }, () => bm.BadgeWatchVideoCheck("Trailer")),
			(new[] { "Push Fan" }, bm.BadgePushNotificationCheck),
			(new[] { "Sharer", "Completionist" }, bm.BadgeSharePackCheck),
		};
		foreach ((string[] names, Action earn) in steps)
		{
			// The collected count must rise by exactly the number of listed badges, which shows
			// that no other badge was earned along the way. Each earned badge is saved as 1 in
			// PlayerPrefs under its name.
			int before = bm.GetCollectedAmount();
			Assert.All(names, n => Assert.False(Badge(n).bCompleted, n));
			earn();
			Assert.All(names, n => Assert.True(Badge(n).bCompleted, n));
			Assert.All(names, n => Assert.Equal(1, PlayerPrefs.GetInt(n)));
			Assert.Equal(before + names.Length, bm.GetCollectedAmount());
		}
		Assert.Equal(9, Earned());

		// Repeating every action, adding a swipe and a direct BadgeCompleteCheck, and waiting a
		// second must leave the count at nine, so no badge is ever earned twice.
		Harness.Run("tap Collection", "tap Collection", "tap Wish List", "tap Wish List", "swipe left");
		bm.BadgeScanCheck(); bm.BadgeWatchVideoCheck("Trailer"); bm.BadgePushNotificationCheck(); bm.BadgeSharePackCheck(); bm.BadgeCompleteCheck();
		Harness.Run("wait 1");
		Assert.Equal(9, Earned());
	}

	[Fact]
	public void BannerShowsQueuedBadgesInTurnThreeSecondsEach()
	{
		Harness.Boot();
		BadgeNotification banner = BadgeManager.BM.notificationBanner;
		// Two badges are queued at once. Push Fan shows from 0.5 s until at least 2.8 s, and
		// Scanner has replaced it by 3.3 s and stays until at least 5.6 s. By 6.1 s the queue is
		// empty and the banner is back at its start position, so each badge takes about three
		// seconds.
		BadgeManager.BM.BadgePushNotificationCheck();
		BadgeManager.BM.BadgeScanCheck();
		Harness.Run("wait 0.5");
		Assert.Equal("Push Fan", banner.badgeName.text);
		Assert.Equal(banner.endPosition, banner.myRect.anchoredPosition);
		Harness.Run("wait 2.3");
		Assert.Equal("Push Fan", banner.badgeName.text);
		Harness.Run("wait 0.5");
		Assert.Equal("Scanner", banner.badgeName.text);
		Harness.Run("wait 2.3");
		Assert.Equal("Scanner", banner.badgeName.text);
		// currentBadge still holds the badge on show, and the badge leaves the queue only when its
		// turn ends.
		Assert.Single(banner.currentBadge);
		Harness.Run("wait 0.5");
		Assert.Empty(banner.currentBadge);
		Assert.Equal(banner.startPosition, banner.myRect.anchoredPosition);
	}

	[Fact]
	public void BadgeServerHearsOnlyFromASignedInAccount()
	{
		Harness.Boot();
		string id = Guid.NewGuid().ToString("N").Substring(0, 8);
		var account = new StandInService.LocalService.Account { Email = id + "@example.com", AccountId = id };
		lock (App.service.Accounts) App.service.Accounts[account.Email] = account;
		WBIDManager.WB.WBIDAccountNumber = id;

		// The account number is set but bLoggedIn is false, so the badge is earned locally but
		// nothing reaches the server.
		BadgeManager.BM.BadgePushNotificationCheck();
		Harness.Run("wait 1");
		Assert.Empty(account.Badges);

		WBIDManager.WB.bLoggedIn = true;
		BadgeManager.BM.BadgeScanCheck();
		Harness.Run("wait 1");
		// Only Scanner, earned after sign-in, arrives. Push Fan, earned before sign-in, is not
		// sent again.
		Assert.Equal(new[] { "3" }, account.Badges);
		Assert.True(Badge("Scanner").bCompleted);
	}

	[Fact]
	public void VideoUrlFollowsTheLanguageWithTheUKCutInTheUK()
	{
		(string[], string)[] cases =
		{
			(new[] { "--language", "English" }, "en"),
			(new[] { "--language", "English", "--location", "51.5,-0.1" }, "uk"),
			(new[] { "--language", "French", "--location", "51.5,-0.1" }, "fr"),
			(new[] { "--language", "Spanish" }, "en"),
			(new[] { "--language", "Danish" }, "da"),
			(new[] { "--language", "Dutch" }, "en"),
			(new[] { "--language", "French" }, "fr"),
			(new[] { "--language", "German" }, "de"),
		};
		foreach ((string[] settings, string cut) in cases)
		{
			Harness.Boot(settings);
			Harness.Run("tap Videos", "tap Video Tile #2");
			Assert.Contains("movie: https://videos.example/story_" + cut + ".mp4", StandIn.Records);
		}
	}

	[Fact]
	public void PackVideosPlayDirectlyOrThroughTheCharacterPicker()
	{
		Harness.Boot();
		// A level pack plays its single video at once. A team pack opens the character picker with
		// only two figures, and picking the second logs video_viewed_Shaggy.
		Assert.Contains("movie: https://videos.example/marty.mp4", Harness.Run("tap Packs", "tap Level Packs", "tap Marty McFly", "tap Watch Video"));
		Harness.Boot();
		Harness.Run("tap Packs", "tap Team Packs", "tap Scooby-Doo", "tap Watch Video");
		Assert.Equal(MenuState.VideoChooseCharacter, MenuStates.MS.currentState);
		Assert.DoesNotContain("Character 3", Harness.Screen());
		Assert.Contains("movie: https://videos.example/shaggy.mp4", Harness.Run("tap Character 2"));
		Assert.Contains("analytics: video_viewed_Shaggy {}", StandIn.Records);

		// A story pack offers its first two figures.
		Harness.Boot();
		Harness.Run("tap Packs", "tap Story Packs", "tap Doc Brown", "tap Watch Video");
		Assert.Equal(MenuState.VideoChooseCharacter, MenuStates.MS.currentState);
		Assert.Contains("movie: https://videos.example/doc.mp4", Harness.Run("tap Character 1"));

		Harness.Boot();
		// The starter pack's picker also offers a third figure.
		Harness.Run("tap Packs", "tap Starter Pack", "tap Watch Video");
		Assert.Contains("Character 3: [Character 3]", Harness.Screen());
		Assert.Contains("movie: https://videos.example/wyldstyle.mp4", Harness.Run("tap Character 3"));

		Harness.Boot();
		string played = Harness.Run("tap Videos", "tap Download Trailer");
		Assert.Contains("movie: file://", played);
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "trailer.mp4")));

		// A download that fails shows its error and plays nothing.
		Harness.Boot();
		// The download source is pointed at a file that does not exist, so the download fails
		// before any movie starts.
		StandIn.AllObjects(true).First(g => g.name == "Download").GetComponent<DownloadVideo>().videoName = "/missing.mp4";
		played = Harness.Run("tap Videos", "tap Download Trailer", "show");
		Assert.DoesNotContain("movie:", played);
		Assert.Contains("Progress: \"Couldn't open file", played);
		Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "missing.mp4")));
	}

	[Fact]
	public void LocationBoxesKeepTheirEdges()
	{
		Harness.Boot();
		LocationManager lm = LocationManager.LM;
		// The UK box excludes its edges: latitude must lie strictly between 45 and 65, and
		// longitude strictly between -15 and 10.
		Assert.True(lm.InUKCheck(64.99f, 9.99f));
		Assert.True(lm.InUKCheck(45.01f, -14.99f));
		Assert.False(lm.InUKCheck(65f, 0f));
		Assert.False(lm.InUKCheck(45f, 0f));
		Assert.False(lm.InUKCheck(50f, -15f));
		Assert.False(lm.InUKCheck(50f, 10f));

		// The mainland US box holds up to 49.58 north and -65.79 east, while 49.59 and -65.78 fall
		// outside it. Alaska and Hawaii have boxes of their own, with edges checked the same way.
		Assert.True(lm.InUSCheck(49.58f, -125.8f));
		Assert.True(lm.InUSCheck(24.19f, -65.79f));
		Assert.False(lm.InUSCheck(49.59f, -100f));
		Assert.False(lm.InUSCheck(40f, -65.78f));
		Assert.True(lm.InUSCheck(61.2f, -149.9f));   // Alaska
		Assert.False(lm.InUSCheck(61.2f, -178.8f));
		Assert.False(lm.InUSCheck(71.65f, -150f));
		Assert.True(lm.InUSCheck(21.3f, -157.8f));   // Hawaii
		Assert.False(lm.InUSCheck(18.09f, -157.8f));
		Assert.False(lm.InUSCheck(21.3f, -154.23f));

		// Hawaiian coordinates given at boot set bInUS, which shows that the extra boxes count
		// too.
		Harness.Boot("--location", "21.3,-157.8");
		Assert.True(LocationManager.LM.bInUS);
		Assert.False(LocationManager.bInUk);
	}

	[Fact]
	public void RewardMenuSavesWallpapersAndRemembersIt()
	{
		Harness.Boot();
		// Passing every other badge through the banner is expected to earn Completionist on its
		// own.
		foreach (Badge b in BadgeManager.BM.badges.Where(b => b.badgeType != BadgeType.Complete).ToList())
			BadgeManager.BM.ShowNotificationBanner(b);
		Assert.True(Badge("Completionist").bCompleted);

		string screen = Harness.Run("tap Badges", "show");
		Assert.Contains("Congratulations! You earned every badge.", screen);
		Assert.DoesNotContain("Save Completed", screen);

		screen = Harness.Run("tap Save Wallpapers", "show");
		// Save Wallpapers puts two wallpaper images in the photo album and stores
		// AlreadySavedImages as 1. The Badges screen then offers Reward instead of the save
		// button.
		Assert.Equal(2, StandIn.Records.Count(r => r.StartsWith("photo album: saved") && r.Contains("wallpaper_")));
		Assert.Contains("Save Completed: \"Wallpapers saved to your photos.\"", screen);
		Assert.DoesNotContain("Congratulations!", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadySavedImages"));

		screen = Harness.Run("tap Badge Tile", "tap Close", "show");
		Assert.Contains("== Badges ==", screen);
		Assert.DoesNotContain("Save Wallpapers", screen);
		Assert.Contains("Reward: [Reward]", screen);
	}
}
