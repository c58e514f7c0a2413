/*
 * Holds browsing state as a singleton: the chosen pack type or series, the list being paged
 * through and the current pack. SetCurrentPack fills a header and passes the pack to the assigned
 * PackObject, and the arrow method pages through currentPackList. bPack and bSeries record which
 * filter is active, and the type and series setters and the product-page methods always set one
 * true and the other false.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PackNavigation : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so other scripts can use it only after this object has awoken.
	/// </summary>
	public static PackNavigation PN;

	public Pack currentPackType;
	public Series currentSeriesType;

	public IList<Product> currentPackList = new List<Product>(); 
	public Product currentPack;

	/// <summary>
	/// packs
	/// </summary>
	public GameObject goStarterPack;

	/// <summary>
	/// The b pack.
	/// </summary>
	public bool bPack;
	/// <summary>
	/// The b series.
	/// </summary>
	public bool bSeries;

	// Pack and Series 
	public Text tName;
	public Text tNumber;

	public Image logoImage;

	/// <summary>
	/// The card that SetCurrentPack initializes with each new pack.
	/// </summary>
	public PackObject PO;

	void Awake()
	{
		PN = this;
	}
		
	/// <summary>
	/// Sets the current pack.
	/// </summary>
	/// <param name="newPack">New pack.</param>
	public void SetCurrentPack(Product newPack)
	{
		currentPack = newPack;

		tName.text = currentPack.PackType.ToString().ToUpper() + " PACK";

		// Story uses purpleColor here, and types not listed keep the current colour.
		switch(currentPack.PackType.ToString().ToUpper())
		{
			case "LEVEL":
				tName.color = ColorManager.CM.yellowColor;
				break;
			
			case "TEAM":
				tName.color = ColorManager.CM.orangeColor;
				break;

			case "FUN":
				tName.color = ColorManager.CM.greenColor;
				break;

			case "STORY":
				tName.color = ColorManager.CM.purpleColor;
				break;
		}

		if(tNumber != null)
		{
			tNumber.text = currentPack.Number;
		}

		if(logoImage != null)
		{
			string logoName = currentPack.series.ToString();

			logoImage.sprite = Resources.Load<Sprite>("Logos/" + logoName);
			logoImage.preserveAspect = true;
		}
			
		PO.Initialize(currentPack);
			
	}

	/// <summary>
	/// Steps by arrow positions and clamps to the list: index 3 with -1 gives 2, and the last index
	/// 5 with +1 stays 5. The list must not be empty.
	/// </summary>
	public void SetCurrentPackByArrows(int arrow)
	{
		int currentIndex = GetCurrentIndex();

		currentIndex += arrow;

		// A pack not in the list gives -1, so +1 lands on index 0 and -1 clamps to 0.
		if(currentIndex < 0)
			currentIndex = 0;

		if(currentIndex > (currentPackList.Count - 1))
			currentIndex = (currentPackList.Count - 1);

		SetCurrentPack(currentPackList[currentIndex]);

	}

	private int GetCurrentIndex()
	{
		for(int i = 0; i < currentPackList.Count; i++)
		{
			// Packs are matched by Number, so two packs sharing a number resolve to the first one.
			if(currentPack.Number == currentPackList[i].Number)
				return i;
		}

		return -1;
	}

	public void SetPackType(int type)
	{
		bPack = true;
		bSeries = false;

		// Only type 0 changes the menu state as well; unknown values give Pack.None.
		switch(type)
		{

			case 0:
			currentPackType = Pack.Starter;

			MenuStates.MS.ChangeState(MenuState.Packs_Starter);
			break;

			case 1:
			currentPackType = Pack.Fun;
			break;

			case 2:
			currentPackType = Pack.Team;
			break;

			case 3:
			currentPackType = Pack.Level;
			break;

			case 4:
			currentPackType = Pack.Story;
			break;

			default:
			currentPackType = Pack.None;
			break;

		}

	}

	public void SetSeriesType(int type)
	{
		bPack = false;
		bSeries = true;

		// Values outside 0 to 17 leave currentSeriesType unchanged but still switch the flags.
		switch(type)
		{

			case 0:
			currentSeriesType = Series.BackToTheFuture;
			break;

			case 1:
			currentSeriesType = Series.Chima;
			break;

			case 2:
			currentSeriesType = Series.DCComics;
			break;

			case 3:
			currentSeriesType = Series.DoctorWho;
			break;

			case 4:
			currentSeriesType = Series.Ghostbusters;
			break;

			case 5:
			currentSeriesType = Series.JurassicWorld;
			break;

			case 6:
			currentSeriesType = Series.LegoMovie;
			break;

			case 7:
			currentSeriesType = Series.LordOfTheRings;
			break;

			case 8:
			currentSeriesType = Series.MidwayArcade;
			break;

			case 9:
			currentSeriesType = Series.Ninjago;
			break;

			case 10:
			currentSeriesType = Series.Portal;
			break;

			case 11:
			currentSeriesType = Series.ScoobyDoo;
			break;

			case 12:
			currentSeriesType = Series.TheSimpsons;
			break;

			case 13:
			currentSeriesType = Series.WizardOfOz;
			break;

			case 14:
			currentSeriesType = Series.LegoBatmanMovie;
			break;

			case 15:
			currentSeriesType = Series.KnightRider;
			break;

			case 16:
			currentSeriesType = Series.Goonies;
			break;

			case 17:
			currentSeriesType = Series.LegoCity;
			break;

		}

	}

	/// <summary>
	/// Unlike GoToSeries, this redraws the header and card through SetCurrentPack before opening
	/// the Packs state.
	/// </summary>
	public void GoToProductPage(Product myPack)
	{
		PageScroll.SetItemNumber(myPack.Number);
		currentSeriesType = myPack.series;
		SetCurrentPack(myPack);

		bSeries = true;
		bPack = false;

		MenuStates.MS.ChangeState(MenuState.Packs);
	}

	/// <summary>
	/// Only records the pack and series; the header and card are not refreshed before the sub-view
	/// opens.
	/// </summary>
	public void GoToSeries(Product myPack)
	{
		PageScroll.SetItemNumber(myPack.Number);
		currentSeriesType = myPack.series;
		currentPack = myPack;

		bSeries = true;
		bPack = false;
 
		MenuStates.MS.ChangeState(MenuState.Packs_SubView); 
	}
}
