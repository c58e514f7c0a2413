// The scene's data, as the scene's inspector would hold it: a small catalogue of packs, badges, videos,
// countries and stores.
using UnityEngine;

static class Catalogue
{
	/// <summary>
	/// Highest released wave. Scenes gives this 8 to WaveManager and shows 8 + 1 = 9 as the next
	/// wave. Pack 71238 below is listed with wave 9, which is above this value.
	/// </summary>
	public const int ReleasedWave = 8;

	/// <summary>
	/// Builds one Product from the given values. The instructions default to "" when none is
	/// passed, and only 71201 passes one.
	/// </summary>
	static Product Pack(string number, string character, Series series, Pack type, int wave, string[] characters, string[] videos, string instructions = "")
	{
		// Name joins the character, the enum value's text and "Pack", so a Level pack reads
		// "<character> Level Pack". Description is always empty.
		return new Product { Number = number, CharacterName = character, Name = character + " " + type + " Pack", series = series, PackType = type, Wave = wave, characters = characters, videoURL = videos, buildInstructions = instructions, Description = "" };
	}

	public static Product[] Products()
	{
		// Returns a new array on each call. Its order is the order ProductManager holds and the
		// order Scenes builds share tiles in. The enum values are written global::Pack because,
		// inside this class, the bare name Pack in an expression means the Pack method, not the
		// enum.
		return new[]
		{
			Pack("71170", "Batman", Series.DCComics, global::Pack.Starter, 1, new[] { "Batmobile", "Batman", "Gandalf", "Wyldstyle", "Gateway" }, new[] { "https://videos.example/batman.mp4", "https://videos.example/gandalf.mp4", "https://videos.example/wyldstyle.mp4" }),
			Pack("71201", "Marty McFly", Series.BackToTheFuture, global::Pack.Level, 2, new[] { "DeLorean", "Marty McFly", "Hover Board" }, new[] { "https://videos.example/marty.mp4" }, "https://instructions.example/71201.pdf"),
			Pack("71202", "Homer Simpson", Series.TheSimpsons, global::Pack.Level, 3, new[] { "Homer's Car", "Homer Simpson", "Bart Simpson", "Taunt-o-Vision" }, new[] { "https://videos.example/homer.mp4", "https://videos.example/bart.mp4" }),
			Pack("71228", "Peter Venkman", Series.Ghostbusters, global::Pack.Level, 4, new[] { "Ecto-1", "Peter Venkman", "Ghost Trap" }, new[] { "https://videos.example/venkman.mp4" }),
			Pack("71211", "Bart Simpson", Series.TheSimpsons, global::Pack.Fun, 3, new[] { "Bart Simpson", "Skateboard" }, new[] { "https://videos.example/bart.mp4" }),
			Pack("71238", "Slimer", Series.Ghostbusters, global::Pack.Fun, 9, new[] { "Slimer", "Hot Dog Cart" }, new[] { "https://videos.example/slimer.mp4" }),
			Pack("71206", "Scooby-Doo", Series.ScoobyDoo, global::Pack.Team, 4, new[] { "Mystery Machine", "Scooby-Doo", "Shaggy", "Snack" }, new[] { "https://videos.example/scooby.mp4", "https://videos.example/shaggy.mp4" }),
			Pack("71204", "Doc Brown", Series.BackToTheFuture, global::Pack.Story, 2, new[] { "Doc Brown", "Emmet" }, new[] { "https://videos.example/doc.mp4", "https://videos.example/emmet.mp4" }),
		};
	}

	public static Badge[] Badges()
	{
		// Nine badges with ids "1" to "9". Only the first three set amount, and only ids 8 and 9
		// set bGoldLock, the flag that BadgeObject's gold lock sprite goes with.
		Badge[] badges =
		{
			new Badge { id = "1", Name = "Collector", Description = "Collect 1 pack", badgeType = BadgeType.Collection, amount = 1, series = Series.None },
			new Badge { id = "2", Name = "Wisher", Description = "Add 1 pack to your wish list", badgeType = BadgeType.Wishlist, amount = 1, series = Series.None },
			new Badge { id = "3", Name = "Scanner", Description = "Scan 1 pack", badgeType = BadgeType.Scan, amount = 1, series = Series.None },
			new Badge { id = "4", Name = "Video Fan", Description = "Watch 1 video", badgeType = BadgeType.WatchVideo, additionalInfo = "Trailer", series = Series.None },
			new Badge { id = "5", Name = "Simpsons Fan", Description = "Add a Simpsons pack", badgeType = BadgeType.FanOfSeries, series = Series.TheSimpsons },
			new Badge { id = "6", Name = "Push Fan", Description = "Turn on push notifications", badgeType = BadgeType.PushNotification, series = Series.None },
			new Badge { id = "7", Name = "Sharer", Description = "Share a pack", badgeType = BadgeType.Share, additionalInfo = "Pack", series = Series.None },
			new Badge { id = "8", Name = "Pack Viewer", Description = "View a pack", badgeType = BadgeType.ViewPack, series = Series.None, bGoldLock = true },
			new Badge { id = "9", Name = "Completionist", Description = "Earn every badge", badgeType = BadgeType.Complete, series = Series.None, bGoldLock = true },
		};
		// Each badge's sprite carries nothing but the badge's name.
		foreach (Badge b in badges) b.badgeImage = new Sprite { name = b.Name };
		return badges;
	}

	static Video Clip(string name, string badge, string key)
	{
		// Every language URL is this base plus a language suffix. For key "trailer", url_French
		// ends in "trailer_fr.mp4", while id and url keep the bare key "trailer".
		string url = "https://videos.example/" + key;
		return new Video { name = name, Thumbnail = new Sprite { name = name }, badgeName = badge, id = key, url = key, url_English = url + "_en.mp4", url_UK = url + "_uk.mp4", url_Spanish = url + "_es.mp4", url_Danish = url + "_da.mp4", url_French = url + "_fr.mp4", url_German = url + "_de.mp4", url_Dutch = url + "_nl.mp4" };
	}

	public static Video[] Videos()
	{
		// The third video has an empty badge name.
		return new[] { Clip("Trailer", "Trailer", "trailer"), Clip("Story", "Story", "story"), Clip("How to Play", "", "howto") };
	}

	/// <summary>Row 0 is the dropdown's unselected entry; the dropdown lists the rows in this order.</summary>
	public static WorldCountry[] Countries()
	{
		// Only France (15), Germany (16) and the Netherlands (16) set minAge; the other rows keep
		// the field's default. Each call builds a new array, so the dropdown and CountryManager,
		// which call this separately, get separate arrays in the same order.
		return new[]
		{
			new WorldCountry { Name = "Select a country", ID = "" },
			new WorldCountry { Name = "United States", ID = "US" },
			new WorldCountry { Name = "United Kingdom", ID = "GB" },
			new WorldCountry { Name = "Canada", ID = "CA" },
			new WorldCountry { Name = "France", ID = "FR", minAge = 15 },
			new WorldCountry { Name = "Germany", ID = "DE", minAge = 16 },
			new WorldCountry { Name = "Denmark", ID = "DK" },
			new WorldCountry { Name = "Netherlands", ID = "NL", minAge = 16 },
			new WorldCountry { Name = "Mexico", ID = "MX" },
			new WorldCountry { Name = "Australia", ID = "AU" },
		};
	}

	public static (string, Country[])[] Stores()
	{
		// Each entry pairs a store name with the countries it serves. A country can appear under
		// more than one store: Country.UK is under "High Street Toys" and under "Online Store",
		// which lists all nine countries.
		return new[]
		{
			("Toy Store", new[] { Country.USA, Country.Canada }),
			("High Street Toys", new[] { Country.UK }),
			("Magasin de Jouets", new[] { Country.France }),
			("Spielwaren", new[] { Country.Germany }),
			("Legetoej", new[] { Country.Denmark }),
			("Speelgoed", new[] { Country.Netherlands }),
			("Online Store", new[] { Country.USA, Country.UK, Country.France, Country.Germany, Country.Denmark, Country.Netherlands, Country.Australia, Country.Canada, Country.Mexico }),
		};
	}
}
