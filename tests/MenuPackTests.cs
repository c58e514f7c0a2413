/*
 * Drives the menus with typed commands through Harness and checks the printed screen, the current
 * MenuStates state and the saved lists. Each test boots afresh, so state carries over only within
 * a test, except where a test boots twice on one data folder to see what is kept. Screen text is
 * matched by the labels that the show command prints, such as "Pack Tile: [...]" and "Title: ...".
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Home and menus, packs by type and by brand, the pack page and stores, collection and wish list.</summary>
public class MenuPackTests
{
	/// <summary>
	/// A new random folder under the temp pack-tests folder, which lets one test boot twice on the
	/// same data.
	/// </summary>
	static string Fresh() { return Path.Combine(Path.GetTempPath(), "pack-tests", Path.GetRandomFileName()); }

	/// <summary>
	/// Takes the given component from each object that AllObjects(false) lists and skips objects
	/// without it; the tests treat the result as what is currently shown.
	/// </summary>
	static T[] Active<T>() where T : Component { return StandIn.AllObjects(false).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray(); }

	[Fact]
	public void HomeMenuChangesStatePanelsBackgroundAndSound()
	{
		Harness.Boot();
		SelectedButton[] menu = Active<SelectedButton>();
		string said = Harness.Run("tap Packs");
		Assert.Equal(MenuState.Packs_Default, MenuStates.MS.currentState);
		Assert.Contains("» sound: screen_change", said);
		string screen = Harness.Screen();
		Assert.Contains("Background: [image background blue]", screen);
		Assert.Contains("[Fun Packs]", screen);
		Assert.DoesNotContain("[Push Notifications]", screen);
		// The button for the state just entered is dimmed to alpha 0.25, while the collection
		// button stays at 1.
		Assert.Equal(0.25f, menu.Single(b => b.myState == MenuState.Packs_Default).GetComponent<UnityEngine.UI.Image>().color.a);
		Assert.Equal(1f, menu.Single(b => b.myState == MenuState.MyCollection).GetComponent<UnityEngine.UI.Image>().color.a);

		Harness.Run("tap Home");
		Assert.Equal(MenuState.Home, MenuStates.MS.currentState);
		Assert.Contains("[Push Notifications]", Harness.Screen());
	}

	[Fact]
	public void PackTypeListsThatTypesPacksAndStarterOpensTheStarterView()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Fun Packs");
		string screen = Harness.Screen();
		Assert.Equal(MenuState.Packs_SubView, MenuStates.MS.currentState);
		Assert.Contains("Title: \"FUN PACKS\"", screen);
		Assert.Contains("Pack Tile: [The Simpsons Fun]", screen);
		Assert.Contains("Pack Tile: [Ghostbusters Fun]", screen);
		Assert.DoesNotContain("Level]", screen);
		// Exactly one page dot is expected, so all packs of this type fit on a single page.
		Assert.Single(screen.Split('\n'), l => l.Contains("Dot: [image"));

		Harness.Run("tap Home", "tap Packs", "tap Starter Pack");
		Assert.Equal(MenuState.Packs_Starter, MenuStates.MS.currentState);
		Assert.Contains("Pack Number: \"71170\"", Harness.Screen());
	}

	[Fact]
	public void BrandsListEverySeriesInPagesAndABrandListsItsPacks()
	{
		Harness.Boot();
		Harness.Run("tap Brands");
		string first = Harness.Screen();
		Assert.Contains("Title: \"BRANDS\"", first);
		// Four dots mean four pages of series tiles. A series that is on page two must be absent
		// from page one until the arrow is tapped.
		Assert.Equal(4, first.Split('\n').Count(l => l.Contains("Dot: [image")));
		Assert.DoesNotContain("FantasticBeasts", first);
		Assert.Contains("[FantasticBeasts]", Harness.Run("tap >", "show"));

		// Pages load as they are reached: by the last one every series but All and None has a tile.
		Harness.Run("tap >", "tap >");
		Series[] shown = Active<SeriesObject>().Select(s => s.mySeries).ToArray();
		// Compares the distinct series shown with the enum size less two, so a new Series value
		// without a tile makes this count fail.
		Assert.Equal(System.Enum.GetValues(typeof(Series)).Length - 2, shown.Distinct().Count());
		Assert.DoesNotContain(Series.All, shown);

		// Back from a brand on the last page shows that page's tiles again, and adds none.
		string last = Harness.Run("tap TheSimpsons", "back", "show");
		Assert.Contains("[PowerPuffGirls]", last);
		Assert.Contains("[WizardOfOz]", last);
		// Going back must not build the tiles again: the count of active SeriesObject stays as it
		// was before.
		Assert.Equal(shown.Length, Active<SeriesObject>().Length);

		// Back to page 1, where the third tile is Back to the Future (a logo, no label).
		Harness.Run("tap <", "tap <", "tap <", "tap Series Tile #3");
		string packs = Harness.Screen();
		Assert.Equal(MenuState.Packs_SubView, MenuStates.MS.currentState);
		Assert.Contains("Title: \"BACK TO THE FUTURE\"", packs);
		Assert.Contains("[Back to the Future Level]", packs);
		Assert.Contains("[Back to the Future Story]", packs);
		Assert.DoesNotContain("Simpsons", packs);
	}

	[Fact]
	public void PackPageShowsTheTranslatedPackAndItsStoresByCountry()
	{
		Harness.Boot("--language", "German");
		Harness.Run("tap Packs", "tap Team Packs", "tap Scooby-Doo");
		string page = Harness.Screen();
		Assert.Equal(MenuState.Packs, MenuStates.MS.currentState);
		Assert.Contains("Pack Type: \"TEAM PACK\"", page);
		Assert.Contains("Pack Number: \"71206\"", page);
		Assert.Contains("Header Number: \"71206\"", page);
		Assert.Contains("Description: \"Scooby-Doo-Paket\"", page);
		Assert.Contains("Figure Name 4.1: \"Mystery Machine\"", page);
		Assert.Contains("Figure Name 4.4: \"Snack\"", page);
		// This pack's figures fill the 4.x rows, and none of the 2.x rows is printed.
		Assert.DoesNotContain("Figure Name 2.", page);
		Assert.Contains("Collection: [ZUR SAMMLUNG HINZUFÜGEN]", page);
		Assert.DoesNotContain("[Coming Soon]", page);

		Harness.Run("tap Where to Buy");
		string stores = Harness.Screen();
		// The store list starts at the country of the boot language. Choosing the UK swaps the
		// shops and also lists the online store.
		Assert.Contains("Country: \"Germany\"", stores);
		Assert.Contains("Spielwaren", stores);
		Assert.DoesNotContain("High Street Toys", stores);
		stores = Harness.Run("tap Choose Country", "tap UK", "show");
		Assert.Contains("High Street Toys", stores);
		Assert.DoesNotContain("Spielwaren", stores);
		Assert.Contains("Online Store", stores);
	}

	[Fact]
	public void CollectionAndWishListAreKeptAcrossARestartAndListed()
	{
		string data = Fresh();
		Harness.Boot("--data", data);
		// Adds one pack to both lists; the second boot on the same folder must bring both back.
		Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "tap Add to Collection", "tap Add to Wish List");
		Assert.Contains("Collection: [REMOVE FROM COLLECTION]", Harness.Screen());

		Harness.Boot("--data", data);
		// Reads ProductManager directly, so the saved data is checked apart from how the screen
		// shows it.
		Assert.Equal(new[] { "71211" }, ProductManager.PM.GetMyCollection().Select(p => p.Number));
		string collection = Harness.Run("tap My Collection", "show");
		Assert.Contains("Pack Tile: [The Simpsons Fun]", collection);
		Assert.Contains("Progress Text: \"1 / 8 COLLECTED\"", collection);
		Assert.DoesNotContain("Empty:", collection);
		Assert.Contains("Pack Tile: [The Simpsons Fun]", Harness.Run("tap Home", "tap Wish List", "show"));
	}

	/// <summary>
	/// Each row is a pipe-separated command list and the state that the final back must leave. Back
	/// from the Packs or Brands top goes to Packs_Brand, and back from a page opened off a pack
	/// returns to Packs or Packs_Starter.
	/// </summary>
	[Theory]
	[InlineData("tap Packs|back", MenuState.Packs_Brand)]
	[InlineData("tap Brands|back", MenuState.Packs_Brand)]
	[InlineData("tap Packs|tap Fun Packs|back", MenuState.Packs_Default)]
	[InlineData("tap Brands|tap Series Tile #3|back", MenuState.Packs_Brand)]
	[InlineData("tap Packs|tap Fun Packs|tap Bart Simpson|back", MenuState.Packs_SubView)]
	[InlineData("tap Packs|tap Starter Pack|back", MenuState.Packs_Default)]
	[InlineData("tap Packs|tap Fun Packs|tap Bart Simpson|tap Where to Buy|back", MenuState.Packs)]
	[InlineData("tap Packs|tap Fun Packs|tap Bart Simpson|tap Gallery|back", MenuState.Packs)]
	[InlineData("tap Packs|tap Starter Pack|tap Gallery|back", MenuState.Packs_Starter)]
	[InlineData("tap Packs|tap Starter Pack|tap Where to Buy|back", MenuState.Packs_Starter)]
	[InlineData("tap Packs|tap Team Packs|tap Scooby-Doo|tap Watch Video|back", MenuState.Packs)]
	[InlineData("tap Packs|tap Fun Packs|tap Slimer|tap Coming Soon|back", MenuState.Packs)]
	public void BackReturnsToTheScreenItLists(string commands, MenuState expected)
	{
		Harness.Boot();
		Harness.Run(commands.Split('|'));
		Assert.Equal(expected, MenuStates.MS.currentState);
	}

	[Fact]
	public void PackArrowsAndSwipesStopAtBothEnds()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson");
		PageScroll scroll = Harness.Get<UISwipe>().GetComponentInChildren<PageScroll>();
		// The first pack opened sits at page index 1, which leaves exactly one pack before it.
		Assert.Equal(1, scroll.pageIndex);

		// The first left tap reaches index 0. The second must be stopped there, leaving pack 71202
		// in both the header and the page.
		string screen = Harness.Run("tap <", "tap <", "show");
		Assert.Equal("71202", PackNavigation.PN.currentPack.Number);
		Assert.Equal(0, scroll.pageIndex);
		Assert.Contains("Header Number: \"71202\"", screen);
		Assert.Contains("Pack Number: \"71202\"", screen);

		// Two swipes and a right tap from index 0 must end on pack 71211 at index 1.
		Harness.Run("swipe left", "swipe left", "tap >");
		Assert.Equal("71211", PackNavigation.PN.currentPack.Number);
		Assert.Equal(1, scroll.pageIndex);
	}

	[Fact]
	public void UnreleasedWavePackShowsComingSoonWhichLeadsToTheWaves()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Fun Packs", "tap Slimer");
		string page = Harness.Screen();
		Assert.Contains("Coming Soon: [Coming Soon]", page);
		Assert.DoesNotContain("Collection: [ADD TO COLLECTION]", page);

		// The pack's own wish list button still works and sets bWishlist on pack 71238.
		Assert.Contains("Wish List Soon: [REMOVE FROM WISH LIST]", Harness.Run("tap Wish List Soon", "show"));
		Assert.True(ProductManager.PM.GetPackByNumber("71238").bWishlist);
		Harness.Run("tap Coming Soon");
		Assert.Equal(MenuState.ReleaseWaves, MenuStates.MS.currentState);
		Assert.Contains("Coming soon in wave 9", Harness.Screen());
	}

	[Fact]
	public void SeriesFilterNarrowsTheCollectionCount()
	{
		Harness.Boot();
		// Adds the first pack and, after one right swipe, the next pack, which gives two
		// collected.
		Harness.Run("tap Packs", "tap Fun Packs", "tap Bart Simpson", "tap Add to Collection", "swipe right", "tap Add to Collection",
			"tap Home", "tap My Collection");
		Assert.Contains("Progress Text: \"2 / 8 COLLECTED\"", Harness.Screen());

		string ghost = Harness.Run("tap Filter", "tap Ghostbusters", "show");
		// Filtering to a series with none collected gives 0 of its 2 packs and no tiles, while the
		// other series gives 2 of 2.
		Assert.Contains("Progress Text: \"0 / 2 COLLECTED\"", ghost);
		Assert.DoesNotContain("Pack Tile:", ghost);
		string simpsons = Harness.Run("tap Filter", "tap TheSimpsons", "show");
		Assert.Contains("Progress Text: \"2 / 2 COLLECTED\"", simpsons);
		Assert.Contains("Pack Tile: [The Simpsons Level]", simpsons);
	}

	[Fact]
	public void EmptyListsShowTheEmptyViewAndRemovingEmptiesThem()
	{
		Harness.Boot();
		// A fresh boot has an empty wish list, so the empty text shows and the Share button is
		// hidden.
		string empty = Harness.Run("tap Wish List", "show");
		Assert.Contains("Empty: \"Your wish list is empty.", empty);
		Assert.DoesNotContain("[Share]", empty);

		Harness.Run("tap Home", "tap Packs", "tap Fun Packs", "tap Bart Simpson", "tap Add to Collection");
		Assert.Contains("Share: [Share]", Harness.Run("tap My Collection", "show"));
		// Removing the pack from the page opened off its collection tile empties the saved
		// collection; this is checked before the screen is visited again.
		Harness.Run("tap The Simpsons Fun", "tap Remove from Collection");
		Assert.Empty(ProductManager.PM.GetMyCollection());
		empty = Harness.Run("tap Home", "tap My Collection", "show");
		Assert.Contains("Empty: \"Your collection is empty.", empty);
		Assert.DoesNotContain("[Share]", empty);
	}
}
