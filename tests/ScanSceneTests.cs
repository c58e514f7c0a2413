/*
 * Covers the scan scene, the selfie and screenshot flow, sound limits, analytics, screen-shape
 * layout, scene changes and small static helpers, and each test boots afresh. Scanning is driven
 * by see and lose commands that name image targets. Results are read from singletons such as
 * BadgeManager.BM, ScanResults_Scan.SRS and TargetFound.TF, and also from printed output and
 * StandIn.Records.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scan, selfie, sound, analytics, screen shape, scene change and the small helpers.</summary>
public class ScanSceneTests
{
	/// <summary>
	/// Boots with the given settings, taps Scan and waits one second so the scene and its data set
	/// load, then returns what that printed.
	/// </summary>
	static string Scanner(params string[] settings)
	{
		Harness.Boot(settings);
		return Harness.Run("tap Scan", "wait 1");
	}

	static GameObject Named(string name) { return StandIn.AllObjects(true).First(g => g.name == name); }

	[Fact]
	public void ScanOpensTheSeenPackCountsTheScanAndPlaysTheFoundEffect()
	{
		string loading = Scanner();
		Assert.Contains("» scene loaded: Scan", loading);
		Assert.Contains("» AR data set Packs: loaded 8 targets", loading);
		Assert.Contains("Point the camera at a pack", Harness.Screen());

		// Seeing a pack target opens that pack's page, records the first badge event, raises
		// scanAmount to 1 and turns on the found-effect spheres. Losing the target turns the
		// spheres off again.
		string seen = Harness.Run("see Marty_McFly-bottom");
		Assert.Contains("» analytics: badges_collected_1", seen);
		string screen = Harness.Screen();
		Assert.Contains("== Packs ==", screen);
		Assert.Contains("71201", screen);
		Assert.Contains("\"Scanner\"", screen);
		Assert.Equal(1, BadgeManager.BM.scanAmount);
		Assert.True(TargetFound.TF.goSpheres.activeSelf);

		Harness.Run("lose Marty_McFly-bottom");
		Assert.False(TargetFound.TF.goSpheres.activeSelf);

		// Scan Again resets the scanner; the starter pack opens the starter view.
		Harness.Run("tap Scan Again", "see Batman-top");
		Assert.Equal(MenuState.Packs_Starter, MenuStates.MS.currentState);
		Assert.Contains("STARTER PACK", Harness.Screen());
		Assert.Equal(2, BadgeManager.BM.scanAmount);
		Harness.Run("tap Scan Again");
		Assert.Equal(MenuState.Scan, MenuStates.MS.currentState);
	}

	[Fact]
	public void TargetSeenOutsideTheScanStateIsIgnored()
	{
		Scanner();
		// ScanMenu moves to EventMenu. In that state a pack target changes no state, adds no scan
		// and records no analytics.
		Harness.Run("see ScanMenu");
		Assert.Contains("[Master Builder Photo]", Harness.Screen());
		string seen = Harness.Run("see Homer_Simpson-top");
		Assert.Equal(MenuState.EventMenu, MenuStates.MS.currentState);
		Assert.Equal(0, BadgeManager.BM.scanAmount);
		Assert.DoesNotContain("analytics", seen);
	}

	[Fact]
	public void SecondTargetBeforeResetKeepsTheFirstPack()
	{
		Scanner();
		Harness.Run("see Marty_McFly-bottom", "lose Marty_McFly-bottom");
		// The state is forced back to Scan without Scan Again, so the scanner still holds its
		// first result. The second target keeps the first pack and is not counted.
		MenuStates.MS.ChangeState(MenuState.Scan);
		Harness.Run("see Homer_Simpson-top");
		Assert.Equal("Marty McFly", ScanResults_Scan.SRS.myPack.CharacterName);
		Assert.Equal(1, BadgeManager.BM.scanAmount);
	}

	[Fact]
	public void BuildTargetsTickTheirStepsUntilTheCompletedPanelShows()
	{
		Scanner();
		// Seeing the first build target ticks its button, and Step 2 opens the image viewer.
		Harness.Run("see Build_Step1", "tap Step 2");
		Assert.True(ScanAndBuild.SAB.buttons[0].bScanned);
		Assert.True(ScanAndBuild.SAB.goImageViewer.activeSelf);
		// Leaving the build screen closes the viewer (OnOff); an unknown build name ticks nothing.
		Harness.Run("back");
		Assert.False(ScanAndBuild.SAB.goImageViewer.activeSelf);
		string extra = Harness.Run("see Build_Extra", "show");
		Assert.Contains("== ScanAndBuild ==", extra);
		Assert.DoesNotContain("Build complete!", extra);
		Assert.False(ScanAndBuild.SAB.buttons[1].bScanned);
		// The completed text appears only after the known second build target is seen.
		Harness.Run("back", "see Build_Step2");
		Assert.Contains("Build complete!", Harness.Screen());
	}

	[Fact]
	public void MyLoadHandlersOpenThePackWithoutTheStateCheck()
	{
		Scanner();
		Harness.Run("see ScanMenu");
		Assert.Equal(MenuState.EventMenu, MenuStates.MS.currentState);
		// A MyLoad added at run time loads the Packs set after the wait, and its handler opens a
		// pack even from EventMenu.
		new GameObject("Loader").AddComponent<MyLoad>().dataName = "Packs";
		Harness.Run("wait 1", "see Homer_Simpson-top");
		Assert.Equal(MenuState.Packs, MenuStates.MS.currentState);
		Assert.Equal("Homer Simpson", ScanResults_Scan.SRS.myPack.CharacterName);
	}

	[Fact]
	public void MissingDataSetLoadsNothing()
	{
		Scanner();
		// An unknown set name on the AR camera prints an error, loads nothing and leaves bLoaded
		// false.
		MyLoad_Scan load = Named("ARCamera").AddComponent<MyLoad_Scan>();
		load.dataName = "Missing";
		string output = Harness.Run("wait 1");
		Assert.Contains("Error: Data set Missing does not exist.", output);
		Assert.DoesNotContain("AR data set Missing", output);
		Assert.False(load.bLoaded);
	}

	[Fact]
	public void SelfieHidesTheOverlayForThePhotoThenDeleteReturnsToTheCamera()
	{
		// The camera view enabled while another screen shows starts its camera with the selfie state.
		Scanner();
		Harness.Run("see ScanMenu");
		StandIn.AllObjects(true).First(g => g.GetComponent<CameraTexture>() != null).SetActive(true);
		Assert.Contains("» camera on: Front Camera", Harness.Run("tap Selfie"));

		// A second fresh boot repeats the selfie without enabling the camera view directly, which
		// covers the usual route.
		Scanner();
		Harness.Run("see ScanMenu");
		Assert.Contains("» camera on: Front Camera", Harness.Run("tap Selfie"));
		Screenshot shot = Harness.Get<Screenshot>();
		// Output is read from this offset because Share is called directly and not through Run.
		int start = Harness.output.GetStringBuilder().Length;
		shot.Share();
		Assert.Contains("Error: there is no screenshot", Harness.output.ToString().Substring(start));
		GameObject hint = Named("Selfie Hint");
		// TakeScreenshot hides the hint at once. After 1.5 seconds the photo is saved, the camera
		// is off and the hint is back.
		shot.TakeScreenshot();
		Assert.False(hint.activeSelf);
		string taken = Harness.Run("wait 1.5");
		Assert.Contains("screenshot: Selfie.png", StandIn.Records);
		Assert.Contains("» camera off: Front Camera", taken);
		Assert.True(hint.activeSelf);
		Assert.Contains("[Delete]", Harness.Screen());
		// While a photo is held, the preview sprite differs from the white placeholder; Delete
		// puts the placeholder back and restarts the camera.
		Assert.NotSame(shot.spWhiteImage, shot.showPhoto.sprite);
		Assert.DoesNotContain("Error", Harness.Run("tap Share Photo"));

		Assert.Contains("» camera on: Front Camera", Harness.Run("tap Delete"));
		Assert.Contains("[Take Photo]", Harness.Screen());
		Assert.Same(shot.spWhiteImage, shot.showPhoto.sprite);

		// Back, then losing and seeing ScanMenu again, turns the camera off, and the master
		// builder photo then saves without an error.
		Assert.Contains("» camera off: Front Camera", Harness.Run("back", "lose ScanMenu", "see ScanMenu"));
		string master = Harness.Run("tap Master Builder Photo", "wait 1");
		Assert.Contains("» screenshot: MasterBuilder.png", master);
		Assert.DoesNotContain("Error", master);
	}

	[Fact]
	public void SceneChangesKeepOneBadgeManagerTheEarnedBadgesTheAccountAndTheRetailerFlag()
	{
		// A badge is earned and the login flag is set before leaving, so each load of Scan and
		// then UI shows whether they survived.
		Harness.Boot("--retailer");
		Harness.Run("tap Push Notifications");
		WBIDManager.WB.bLoggedIn = true;
		foreach ((string tap, string scene) in new[] { ("tap Scan", "Scan"), ("tap Home", "UI") })
		{
			Assert.Contains("» scene loaded: " + scene, Harness.Run(tap, "wait 1"));
			// Single by name catches a second BadgeManager brought in by the loaded scene, and
			// Same checks that the static field points at the survivor.
			Assert.Single(StandIn.AllObjects(true), g => g.name == "BadgeManager");
			Assert.Same(Named("BadgeManager").GetComponent<BadgeManager>(), BadgeManager.BM);
			Assert.True(BadgeManager.BM.badges.First(b => b.Name == "Push Fan").bCompleted);
			Assert.Single(StandIn.AllObjects(true), g => g.GetComponent<RetailerBuild>() != null);
			Assert.True(RetailerBuild.RB.bRetailerBuild);
			Assert.True(WBIDManager.WB.bLoggedIn);
		}
		Assert.Contains("== Home ==", Harness.Screen());
	}

	[Fact]
	public void LimitedSoundEndsItselfAndMusicPlaysPausesResumesStops()
	{
		Harness.Boot();
		Assert.Contains("» sound: screen_change", Harness.Run("tap Packs"));
		Harness.Run("tap Level Packs", "tap Marty McFly");
		Assert.Contains("» sound: page_next", Harness.Run("tap >"));
		// After the page sound, the limited sound's in-scene count is back to 0 and no object
		// named Sound( is left.
		Assert.Equal(0, SoundController.SC.limit[0].inscene);
		Assert.DoesNotContain(StandIn.AllObjects(true), g => g.name.StartsWith("Sound("));

		PlayMusic.PM.Play("theme");
		PlayMusic.PM.Pause();
		PlayMusic.PM.Resume();
		PlayMusic.PM.Stop();
		// Resume after Stop records nothing, so the four records end with the stop.
		PlayMusic.PM.Resume();
		Assert.Equal(new[] { "sound: theme", "sound paused: theme", "sound: theme", "sound stopped: theme" },
			StandIn.Records.Where(r => r.Contains("theme")).Select(r => r.Split(" (")[0]));
	}

	[Fact]
	public void SoundAtItsLimitIsDropped()
	{
		Harness.Boot();
		// Three plays at once give only two records, and the in-scene count of 2 falls to 0 within
		// two seconds.
		for (int i = 0; i < 3; i++) SoundController.SC.PlayOptions("page_next", 1, 1);
		Assert.Equal(2, StandIn.Records.Count(r => r.StartsWith("sound: page_next")));
		Assert.Equal(2, SoundController.SC.limit[0].inscene);
		Harness.Run("wait 2");
		Assert.Equal(0, SoundController.SC.limit[0].inscene);
	}

	[Fact]
	public void AnalyticsGetsEventsPackViewTimesAndHelpClicks()
	{
		Harness.Boot();
		Assert.Contains("facebook: init", StandIn.Records);
		Assert.Contains("analytics: home_menu_event {}", StandIn.Records);
		// Three seconds on a pack page give time_viewed=3 when back is tapped.
		Assert.Contains("» analytics: pack_viewed_71211 {time_viewed=3}", Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "wait 3", "back"));
		// Only the page on screen is viewed and made current.
		Assert.Single(StandIn.Records, r => r.StartsWith("analytics: pack_viewed"));
		Assert.Equal("71211", PackNavigation.PN.currentPack.Number);
		Assert.Contains("» analytics: click_Privacy Policy", Harness.Run("tap Help", "tap Privacy Policy"));
	}

	[Fact]
	public void PackViewUnderTwoSecondsIsNotSent()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Fun Packs");
		Assert.DoesNotContain("pack_viewed", Harness.Run("tap Bart Simpson", "back"));
	}

	[Fact]
	public void WideScreenKeepsTheLogoOnEveryScreenAndSizesTheHomeCells()
	{
		Harness.Boot("--screen", "1920x1080");
		GameObject logo = Named("Home Logo");
		Assert.True(AspectRatioCheck.b16_9);
		Assert.Equal(new Vector2(0, 400), logo.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(0.3f, 0.8f), logo.GetComponent<RectTransform>().anchorMin);
		// Two cells and their gap fill the width: (1920 - 20) / 2 by (1080 - 4 x 20) / 5.
		Assert.Equal(new Vector2(950, 200), Harness.Get<UIGridCellSize>().myGrid.cellSize);
		Harness.Run("tap Packs");
		Assert.Contains("Home Logo: [image logo]", Harness.Screen());

		// A resized page of packs sizes its cells as it did at start, with their spacing.
		Harness.Run("tap Level Packs");
		DynamicCellSize cells = Harness.Get<DynamicCellSize>();
		Vector2 sized = cells.gridLayoutGroup.cellSize;
		// Setting the width to its current value causes a resize, and the cell size must not
		// change.
		cells.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, cells.GetComponent<RectTransform>().rect.width);
		Assert.Equal(sized, cells.gridLayoutGroup.cellSize);
	}

	[Fact]
	public void NarrowScreenMovesTheLogoShowsItOnHomeOnlyAndSizesThePackCells()
	{
		Harness.Boot("--screen", "2048x1536");
		GameObject logo = Named("Home Logo");
		Assert.False(AspectRatioCheck.b16_9);
		Assert.Equal(new Vector2(0, 250), logo.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(0.2f, 0.7f), logo.GetComponent<RectTransform>().anchorMin);
		Assert.Contains("Home Logo: [image logo]", Harness.Screen());
		Harness.Run("tap Packs");
		Assert.DoesNotContain("Home Logo", Harness.Screen());
		// The pack list's cells take the narrow height, not the square of their Start.
		Harness.Run("tap Level Packs");
		Assert.Equal(265f, Harness.Get<DynamicCellSize>().gridLayoutGroup.cellSize.y);
	}

	[Fact]
	public void RetailerDebugAndLogHelpersDoTheirPart()
	{
		Harness.Boot("--retailer", "--location", "51.5,-0.1");
		// In a retailer build a pack page has no Where to Buy button.
		Assert.DoesNotContain("[Where to Buy]", Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "show"));
		GameObject uk = LocationManager.LM.goInsideUK;
		uk.SetActive(true);
		// The inside-UK object switches itself off again as soon as it is activated.
		Assert.False(uk.activeSelf);
		DebugHelp logs = LocationManager.LM.GetComponent<DebugHelp>();
		// A second outside-US check adds to the same log entry and does not make a new one, so
		// that entry's called count becomes 2.
		LocationManager.LM.InUSCheck(51.5f, -0.1f);
		LogObject outside = Assert.Single(logs.logs, l => l.log == "Outside US");
		Assert.Equal(2, outside.called);
		Assert.Equal("LocationManager", outside.script);
	}

	[Fact]
	public void CheckTimeNeedsMoreThanFifteenMinutes()
	{
		Harness.Boot();
		bool fifteen, sixteen;
		DateTime now;
		// The loop repeats if the minute changed during the checks, so both calls use the same
		// clock minute as now.
		do
		{
			now = DateTime.Now;
			fifteen = CheckTime.CT.Over15MinutesCheck(now.AddMinutes(-15).ToString());
			sixteen = CheckTime.CT.Over15MinutesCheck(now.AddMinutes(-16).ToString());
		} while (now.Minute != DateTime.Now.Minute);
		// Fifteen minutes is not over, unless it reaches back into yesterday (any other day counts as over).
		Assert.Equal(now.AddMinutes(-15).Date != now.Date, fifteen);
		Assert.True(sixteen);

		// On a 12-hour clock a try in the midnight hour ("12:05 AM") is hours ago by the afternoon.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
		try
		{
			bool over;
			do
			{
				now = DateTime.Now;
				over = CheckTime.CT.Over15MinutesCheck(now.Date.AddMinutes(5).ToString());
			} while (now.Minute != DateTime.Now.Minute);
			Assert.Equal(now.Hour * 60 + now.Minute - 5 > 15, over);
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; }
	}

	[Fact]
	public void GlobalCountersAddOneWhateverIsAssigned()
	{
		Harness.Boot();
		GLOBAL.IGummixEaten = 50;
		// Two assignments, of 50 and then 7, leave the counter at 2.
		GLOBAL.IGummixEaten = 7;
		GLOBAL.ITotalKMs = 100;
		Assert.Equal(2, GLOBAL.IGummixEaten);
		Assert.Equal(1, GLOBAL.ITotalKMs);
		// Scores at levels 1 and 40 add up to 10 + 5 = 15, and the stars at level 0 total 3.
		GLOBAL.SetHighScore(1, 10);
		GLOBAL.SetHighScore(40, 5);
		GLOBAL.SetStars(0, 3);
		Assert.Equal(15, GLOBAL.GetTotalGameScore());
		Assert.Equal(3, GLOBAL.GetTotalStars());
	}
}
