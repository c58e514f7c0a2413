/*
 * Fills the pack browser for the current menu state. OnEnable reads PackNavigation unless
 * BackButtonNavigation asks it to skip one reload. In Packs_SubView or Packs it lists packs by
 * pack type when bPack is set, or by series when bSeries is set; in Packs_Brand it lists every
 * series. Each listing clears spawned tiles and page icons, fills packList, stores it as
 * pn.currentPackList, sets the heading, then spawns and starts the page view. Start hooks the
 * spawner's done event to restore the last page on the brands view, and hooks page changes to
 * loading more tiles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;

public class DisplayPacks : MonoBehaviour 
{
	public DOnClearList dOnClearList;
	public TMPro.TextMeshProUGUI tPackTypeNameTMP;
	public TMPro.TextMeshProUGUI tTypeNameLine2;
	public Text tPackTypeName;
	public Spawner S;
	public PageView PV;
	public PageScroll PS;
	
	public PackNavigation pn;
	public bool bDontClearObjects;
	static Dictionary<string, int> cp;
	IList<Product> packList = new List<Product>();
	IList<Series> seriesList = new List<Series>();

	public Translation levelPackTrans, funPackTrans, teamPackTrans, storyTrans, starterPackTrans, packsTrans, brandsTrans;
	
	
	void OnEnable ()
	{
		// The skip flag is used up here: this enable keeps the tiles already shown and clears the
		// flag, so the next enable rebuilds.
		if(BackButtonNavigation.BBN!=null && BackButtonNavigation.BBN.bDontReloadState == true)
		{
			BackButtonNavigation.BBN.bDontReloadState = false;
			return;
		}
		
		pn = PackNavigation.PN;
		if(pn!=null)
		{
			MonoBehaviour.print("DisplayPacks OnEnable()");

			// Packs_SubView headings name the pack type, while Packs uses one generic heading.
			// Both list by series when bPack is false and bSeries is true, and when neither flag
			// is set nothing is rebuilt.
			if(MenuStates.MS.currentState==MenuState.Packs_SubView)
			{
				if(pn.bPack == true)
				{
					PacksDefault();
				}
				else if (pn.bSeries == true)
				{
					PacksSeries();
				}
			}
			else if(MenuStates.MS.currentState==MenuState.Packs_Brand)
			{
				PacksBrand();
			}
			else if(MenuStates.MS.currentState==MenuState.Packs)
			{
				if(pn.bPack == true)
				{
					Packs();
				}
				else if (pn.bSeries == true)
				{
					PacksSeries();
				}
			}
			

		}
	}

	void Start()
	{
		// Hooked once in Start, so both handlers stay in place across disable and enable.
		S.dOnDoneSpawning += GoToLastPageViewed;
		PS.dOnChangePage += LoadMore;
	}

	void LoadMore(int page)
	{
		S.LoadMore();
	}
	
	void PacksDefault()
	{
		print("PacksDefault");
		ClearPackList();
		print("bPack = "+pn.currentPackType);
		packList = ProductManager.PM.GetPackByType(pn.currentPackType);
		// PackNavigation keeps the same list reference, so other screens see this listing.
		pn.currentPackList = packList;
		
		// Story looks up the literal key "Story Packs". A pack type with no case keeps the
		// previous heading.
		switch(pn.currentPackType)
		{
		case Pack.Level:
			string translatedLevel = LanguageController.LC.GetTranslation(levelPackTrans);
			tPackTypeNameTMP.text = translatedLevel.ToUpper();

			break;
				
		case Pack.Fun:
			string translatedFun = LanguageController.LC.GetTranslation(funPackTrans);
			tPackTypeNameTMP.text = translatedFun.ToUpper();
			break;
				
		case Pack.Team:
			string translatedTeam = LanguageController.LC.GetTranslation(teamPackTrans);
			tPackTypeNameTMP.text = translatedTeam.ToUpper();
			break;
				
		case Pack.Story:
			string translatedStory = LanguageController.LC.GetTranslation("Story Packs");
			tPackTypeNameTMP.text = translatedStory.ToUpper();
			break;
				
		case Pack.Starter:
			string translatedStarter = LanguageController.LC.GetTranslation(starterPackTrans);
			tPackTypeNameTMP.text = translatedStarter.ToUpper();
			break;

		}
		S.StartSpawn<Product>(packList);
		PV.StartView((int)S.pages);

	}
	void Packs()
	{
		ClearPackList();
		packList = ProductManager.PM.GetPackByType(pn.currentPackType);
		pn.currentPackList = packList;
		string tranlsated = LanguageController.LC.GetTranslation(packsTrans);
		if(tPackTypeNameTMP!=null)
		{
			tPackTypeNameTMP.text = tranlsated.ToUpper();
		}

		S.StartSpawn<Product>(packList);
		PV.StartView((int)S.pages);
	}
	void PacksBrand()
	{
		// GoToLastPageViewed tests for this exact text to spot the brands view, so both must
		// change together.
		tPackTypeNameTMP.text = "BRANDS";
		print("bSeries = "+PackNavigation.PN.currentSeriesType);
		ClearPackList();
		seriesList = GetSeries();
		S.StartSpawn<Series>(seriesList);
		PV.StartView((int)S.pages);
	}

	/// <summary>
	/// Runs when the spawner finishes; only when the heading reads BRANDS does it re-show the page
	/// index that PageScroll kept.
	/// </summary>
	void GoToLastPageViewed()
	{
		print("GoToLastPageViewed");
		if(tPackTypeNameTMP == null)
			return;
		if(tPackTypeNameTMP.text != "BRANDS")
			return;
		print("page index = "+PS.pageIndex);
		PS.ShowPage(PS.pageIndex);
	}

	void PacksSeries()
	{
		if(tTypeNameLine2!=null)
		{
			tTypeNameLine2.text = string.Empty;
		}
		if(tPackTypeNameTMP!=null)
		{
			// The heading comes from the enum name. For example, Series.FantasticBeasts shows
			// FANTASTIC BEASTS, with AND WHERE TO FIND THEM on line two; line two is cleared
			// first, so it stays empty for every other series. An unlisted series shows this
			// method's name in development builds and keeps the old heading otherwise.
			switch(pn.currentSeriesType.ToString())
			{
			case "BackToTheFuture":
				tPackTypeNameTMP.text = "BACK TO THE FUTURE";
				break;
			case "Chima":
				tPackTypeNameTMP.text = "CHIMA";
				break;
			case "DCComics":
				tPackTypeNameTMP.text = "DC COMICS";
				break;
			case "DoctorWho":
				tPackTypeNameTMP.text = "DOCTOR WHO";
				break;
			case "Ghostbusters":
				tPackTypeNameTMP.text = "GHOSTBUSTERS";
				break;
			case "JurassicWorld":
				tPackTypeNameTMP.text = "JURASSIC WORLD";
				break;
			case "LegoMovie":
				tPackTypeNameTMP.text = "LEGO MOVIE";
				break;
			case "LordOfTheRings":
				tPackTypeNameTMP.text = "LORD OF THE RINGS";
				break;
			case "MidwayArcade":
				tPackTypeNameTMP.text = "MIDWAY ARCADE";
				break;
			case "Ninjago":
				tPackTypeNameTMP.text = "NINJAGO";
				break;
			case "Portal":
				tPackTypeNameTMP.text = "PORTAL";
				break;
			case "ScoobyDoo":
				tPackTypeNameTMP.text = "SCOOBY DOO";
				break;
			case "TheSimpsons":
				tPackTypeNameTMP.text = "THE SIMPSONS";
				break;
			case "WizardOfOz":
				tPackTypeNameTMP.text = "WIZARD OF OZ";
				break;
			case "AdventureTime":
				tPackTypeNameTMP.text = "ADVENTURE TIME";
				break;
			case "ATeam":
				tPackTypeNameTMP.text = "A-TEAM";
				break;
			case "ET":
				tPackTypeNameTMP.text = "E.T.";
				break;
			case "FantasticBeasts":
				tPackTypeNameTMP.text = "FANTASTIC BEASTS";
				if(tTypeNameLine2!=null)
				tTypeNameLine2.text = "AND WHERE TO FIND THEM";
				break;
			// Shares the GHOSTBUSTERS heading with Ghostbusters.
			case "GhostBusters2016":
				tPackTypeNameTMP.text = "GHOSTBUSTERS";
				break;
			case "Gremlins":
				tPackTypeNameTMP.text = "GREMLINS";
				break;
			case "HarryPotter":
				tPackTypeNameTMP.text = "HARRY POTTER";
				break;
			case "MissionImpossible":
				tPackTypeNameTMP.text = "MISSION IMPOSSIBLE";
				break;
			case "SonicTheHedgehog":
				tPackTypeNameTMP.text = "SONIC THE HEDGEHOG";
				break;
			case "LegoBatmanMovie":
				tPackTypeNameTMP.text = "LEGO BATMAN MOVIE";
				break;
			case "KnightRider":
				tPackTypeNameTMP.text = "KNIGHT RIDER";
				break;
			case "Goonies":
				tPackTypeNameTMP.text = "THE GOONIES";
				break;
			case "LegoCity":
				tPackTypeNameTMP.text = "LEGO CITY";
				break;
			case "TeenTitansGo":
				tPackTypeNameTMP.text = "TEEN TITANS GO!";
				break;
			case "PowerPuffGirls":
				tPackTypeNameTMP.text = "POWERPUFF GIRLS";
				break;
			case "Beetlejuice":
				tPackTypeNameTMP.text = "BEETLEJUICE";
				break;
			default:
				if(Debug.isDebugBuild)
					tPackTypeNameTMP.text = "DisplayPacks.PacksSeries";
				break;
			}
		}
		ClearPackList();
		// PackNavigation.PN is the same object as pn, which was set in OnEnable.
		packList = ProductManager.PM.GetPackBySeries(PackNavigation.PN.currentSeriesType);
		pn.currentPackList = packList;
		S.StartSpawn<Product>(packList);
		if(PV!=null)
		{
			PV.StartView((int)S.pages);
		}
	}

	void ClearPackList()
	{
		if(S!=null)
		{
			S.ClearSpawnedObejcts();
		}
		if(PV!=null)
		{
			PV.ClearIcons();
		}
		// packList still points at the list given to pn.currentPackList, so this also empties that
		// shared list until a new one is assigned.
		packList.Clear();
	}
	public delegate void DOnClearList();

	/// <summary>
	/// Lists every Series value in the order Enum.GetValues returns them, by underlying value,
	/// minus All and None; for example, None, All, Chima yields just Chima.
	/// </summary>
	IList<Series> GetSeries()
	{
		IList<Series> tempPackList = new List<Series>();
		foreach(Series series in System.Enum.GetValues(typeof(Series)))
		{
			tempPackList.Add(series);
		}
		tempPackList.Remove(Series.All);
		tempPackList.Remove(Series.None);

		
		return tempPackList;
	}
	
}
