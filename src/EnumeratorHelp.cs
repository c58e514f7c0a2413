/*
 * Translates between three forms of series and country identifiers: Series enum values, compact
 * key strings and display names. The two GetSeriesStringName overloads turn an enum value or a key
 * into display text, GetSeriesEnum turns a key into a Series, and GetCountryEnum turns a country
 * name into a Country. EH exposes the last awakened instance, so callers such as the filter menus
 * need this object's Awake to have run first. Every lookup is an exact, case-sensitive switch with
 * a fallback value when nothing matches.
 */
using UnityEngine;

public class EnumeratorHelp : MonoBehaviour
{
    public static EnumeratorHelp EH;

    // Use this for initialization
    void Awake()
    {
        EH = this;
    }

    /// <summary>
    /// Any value without a case returns an empty string, including Series.None and Series.All, so a
    /// label set from it goes blank instead of throwing.
    /// </summary>
    public string GetSeriesStringName(Series series)
    {
        string seriesName = string.Empty;

        // Two members share one display name, so this mapping cannot be inverted to recover the
        // enum value from the text.
        switch (series)
        {
            case Series.AdventureTime:
                seriesName = "Adventure Time";
                break;
            case Series.ATeam:
                seriesName = "A-Team";
                break;
            case Series.BackToTheFuture:
                seriesName = "Back to the Future";
                break;
            case Series.Chima:
                seriesName = "Chima";
                break;
            case Series.DCComics:
                seriesName = "DC Comics";
                break;
            case Series.DoctorWho:
                seriesName = "Doctor Who";
                break;
            case Series.ET:
                seriesName = "E.T.";
                break;
            case Series.FantasticBeasts:
                seriesName = "Fantastic Beasts";
                break;
            case Series.Ghostbusters:
                seriesName = "Ghostbusters";
                break;
            // Shares its display text with the case above; the two series can be told apart only
            // by their enum value.
            case Series.GhostBusters2016:
                seriesName = "Ghostbusters";
                break;
            case Series.Gremlins:
                seriesName = "Gremlins";
                break;
            case Series.HarryPotter:
                seriesName = "Harry Potter";
                break;
            case Series.JurassicWorld:
                seriesName = "Jurassic World";
                break;
            case Series.LegoMovie:
                seriesName = "LEGO Movie";
                break;
            case Series.LordOfTheRings:
                seriesName = "Lord of the Rings";
                break;
            case Series.MidwayArcade:
                seriesName = "Midway Arcade";
                break;
            case Series.MissionImpossible:
                seriesName = "Mission Impossible";
                break;
            case Series.Ninjago:
                seriesName = "Ninjago";
                break;
            case Series.Portal:
                seriesName = "Portal";
                break;
            case Series.ScoobyDoo:
                seriesName = "Scooby Doo";
                break;
            case Series.SonicTheHedgehog:
                seriesName = "Sonic The Hedgehog";
                break;
            case Series.TheSimpsons:
                seriesName = "The Simpsons";
                break;
            case Series.WizardOfOz:
                seriesName = "Wizard of Oz";
                break;
            case Series.LegoBatmanMovie:
                seriesName = "Lego Batman Movie";
                break;
            case Series.KnightRider:
                seriesName = "Knight Rider";
                break;
            case Series.Goonies:
                seriesName = "The Goonies";
                break;
            case Series.LegoCity:
                seriesName = "Lego City";
                break;
            case Series.TeenTitansGo:
                seriesName = "Teen Titans Go";
                break;
            // The display text here differs in spacing from the text the string overload gives for
            // the matching key, so the same series can be labelled two ways depending on which
            // overload is called.
            case Series.PowerPuffGirls:
                seriesName = "Power Puff Girls";
                break;
            case Series.Beetlejuice:
                seriesName = "Beetlejuice";
                break;
        }

        return seriesName;
    }

    /// <summary>
    /// Keys are the compact forms the filter menu passes in. A null or unlisted key, or one with
    /// different casing, yields an empty string.
    /// </summary>
    public string GetSeriesStringName(string series)
    {
        string seriesName = string.Empty;

        switch (series)
        {
            case "AdventureTime":
                seriesName = "Adventure Time";
                break;
            case "ATeam":
                seriesName = "A-Team";
                break;
            case "BackToTheFuture":
                seriesName = "Back to the Future";
                break;
            case "Chima":
                seriesName = "Chima";
                break;
            case "DCComics":
                seriesName = "DC Comics";
                break;
            case "DoctorWho":
                seriesName = "Doctor Who";
                break;
            case "ET":
                seriesName = "E.T.";
                break;
            case "FantasticBeasts":
                seriesName = "Fantastic Beasts";
                break;
            case "Ghostbusters":
                seriesName = "Ghostbusters";
                break;
            // This key's casing differs from the name of the enum member it stands for, so the
            // member's ToString would not match here.
            case "Ghostbusters2016":
                seriesName = "Ghostbusters";
                break;
            case "Gremlins":
                seriesName = "Gremlins";
                break;
            case "HarryPotter":
                seriesName = "Harry Potter";
                break;
            case "JurassicWorld":
                seriesName = "Jurassic World";
                break;
            case "LegoMovie":
                seriesName = "LEGO Movie";
                break;
            case "LordOfTheRings":
                seriesName = "Lord of the Rings";
                break;
            case "MidwayArcade":
                seriesName = "Midway Arcade";
                break;
            case "MissionImpossible":
                seriesName = "Mission Impossible";
                break;
            case "Ninjago":
                seriesName = "Ninjago";
                break;
            case "Portal":
                seriesName = "Portal";
                break;
            case "ScoobyDoo":
                seriesName = "Scooby Doo";
                break;
            case "SonicTheHedgehog":
                seriesName = "Sonic The Hedgehog";
                break;
            case "TheSimpsons":
                seriesName = "The Simpsons";
                break;
            case "WizardOfOz":
                seriesName = "Wizard of Oz";
                break;
            case "LegoBatmanMovie":
                seriesName = "Lego Batman Movie";
                break;
            case "KnightRider":
                seriesName = "Knight Rider";
                break;
            case "Goonies":
                seriesName = "The Goonies";
                break;
            case "LegoCity":
                seriesName = "Lego City";
                break;
            case "TeenTitansGo":
                seriesName = "Teen Titans Go";
                break;
            // This key, like the one above, differs in casing from the enum member it maps to in
            // GetSeriesEnum.
            case "PowerpuffGirls":
                seriesName = "Powerpuff Girls";
                break;
            case "Beetlejuice":
                seriesName = "Beetlejuice";
                break;
        }

        return seriesName;
    }

    /// <summary>
    /// Accepts the same keys as the string overload of GetSeriesStringName, so one key yields both
    /// a label and a filter value. Anything unmatched, including null, gives Series.None, never
    /// Series.All, so a receiver that resets on All treats None as a specific series.
    /// </summary>
    public Series GetSeriesEnum(string series)
    {
        Series seriesEnum = Series.None;

        switch (series)
        {
            case "AdventureTime":
                seriesEnum = Series.AdventureTime;
                break;
            case "ATeam":
                seriesEnum = Series.ATeam;
                break;
            case "BackToTheFuture":
                seriesEnum = Series.BackToTheFuture;
                break;
            case "Chima":
                seriesEnum = Series.Chima;
                break;
            case "DCComics":
                seriesEnum = Series.DCComics;
                break;
            case "DoctorWho":
                seriesEnum = Series.DoctorWho;
                break;
            case "ET":
                seriesEnum = Series.ET;
                break;
            case "FantasticBeasts":
                seriesEnum = Series.FantasticBeasts;
                break;
            case "Ghostbusters":
                seriesEnum = Series.Ghostbusters;
                break;
            // Maps a key with a lowercase b to the member spelled with a capital B.
            case "Ghostbusters2016":
                seriesEnum = Series.GhostBusters2016;
                break;
            case "Gremlins":
                seriesEnum = Series.Gremlins;
                break;
            case "HarryPotter":
                seriesEnum = Series.HarryPotter;
                break;
            case "JurassicWorld":
                seriesEnum = Series.JurassicWorld;
                break;
            case "LegoMovie":
                seriesEnum = Series.LegoMovie;
                break;
            case "LordOfTheRings":
                seriesEnum = Series.LordOfTheRings;
                break;
            case "MidwayArcade":
                seriesEnum = Series.MidwayArcade;
                break;
            case "MissionImpossible":
                seriesEnum = Series.MissionImpossible;
                break;
            case "Ninjago":
                seriesEnum = Series.Ninjago;
                break;
            case "Portal":
                seriesEnum = Series.Portal;
                break;
            case "ScoobyDoo":
                seriesEnum = Series.ScoobyDoo;
                break;
            case "SonicTheHedgehog":
                seriesEnum = Series.SonicTheHedgehog;
                break;
            case "TheSimpsons":
                seriesEnum = Series.TheSimpsons;
                break;
            case "WizardOfOz":
                seriesEnum = Series.WizardOfOz;
                break;
            case "LegoBatmanMovie":
                seriesEnum = Series.LegoBatmanMovie;
                break;
            case "KnightRider":
                seriesEnum = Series.KnightRider;
                break;
            case "Goonies":
                seriesEnum = Series.Goonies;
                break;
            case "LegoCity":
                seriesEnum = Series.LegoCity;
                break;
            case "TeenTitansGo":
                seriesEnum = Series.TeenTitansGo;
                break;
            // Maps a key with a lowercase p to the member spelled with a capital P.
            case "PowerpuffGirls":
                seriesEnum = Series.PowerPuffGirls;
                break;
            case "Beetlejuice":
                seriesEnum = Series.Beetlejuice;
                break;
        }

        return seriesEnum;
    }

    /// <summary>
    /// Country names are matched exactly. An unmatched or null name falls back to Country.USA,
    /// which is also the result of the first case, so a caller cannot tell a real USA match from a
    /// failed lookup.
    /// </summary>
    public Country GetCountryEnum(string country)
    {
        Country countryEnum = Country.USA;

        switch (country)
        {
            case "USA":
                countryEnum = Country.USA;
                break;
            case "Australia":
                countryEnum = Country.Australia;
                break;
            case "Canada":
                countryEnum = Country.Canada;
                break;
            case "Denmark":
                countryEnum = Country.Denmark;
                break;
            case "France":
                countryEnum = Country.France;
                break;
            case "Germany":
                countryEnum = Country.Germany;
                break;
            case "Mexico":
                countryEnum = Country.Mexico;
                break;
            case "Netherlands":
                countryEnum = Country.Netherlands;
                break;
            case "UK":
                countryEnum = Country.UK;
                break;
        }

        return countryEnum;
    }

}
