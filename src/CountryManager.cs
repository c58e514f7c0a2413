/*
 * Holds the country table, lookups by name or ID, and the dropdown's current choice. Unknown names
 * fall back to the first country or an empty ID, and unknown IDs fall back to index 0 or an age of
 * 13. A zero minAge also counts as 13.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class WorldCountry 
{
	public string Name;
	public string ID;
	public int minAge;
}
public class CountryManager : MonoBehaviour 
{
	
	public static CountryManager CM;
	public WorldCountry[] countries;
	public Dropdown countryDropDown;
	public WorldCountry currentCountry;
	void Awake ()
	{
		CM = this;
	}

	void Start () 
	{
	}
	
	public void SetCurrentCountry () 
	{
		currentCountry = GetCountry(countryDropDown.options[countryDropDown.value].text);
		
		//we have not added min age to our spreadsheet
		//so we are defaulting to 13
		
		
		if(currentCountry.minAge==0)
		{
			// This writes into the shared table entry, so later lookups of this country also
			// return 13.
			currentCountry.minAge=13;
		}
	}

	public WorldCountry GetCountry(string countryName)
	{
		for(int a = 0; a < countries.Length; a++)
		{
			if(countries[a].Name == countryName)
				return countries[a];
		}
		return countries[0];
	}

	public int GetCountryAge(string countryID)
	{
		for(int a = 0; a < countries.Length; a++)
		{
			if(countries[a].ID == countryID)
			{
				if(countries[a].minAge == 0)
					return 13;

				return countries[a].minAge;
			}
		}
		return 13;
	}
	public string GetCountryID(string countryName)
	{
		for(int a = 0; a < countries.Length; a++)
		{
			if(countries[a].Name == countryName)
				return countries[a].ID;
		}
		return string.Empty;
	}

	public int GetCountryIndex(string countryID)
	{
		for(int a = 0; a < countries.Length; a++)
		{
			// Only the argument is uppercased, so stored IDs must be uppercase; "gb" then finds
			// "GB".
			if(countries[a].ID == countryID.ToUpper())
				return a;
		}
		return 0;
	}



	void SetCountriesInDropdown()
	{
		for(int a = 0; a < countries.Length; a++)
		{
			countryDropDown.options.Add(new Dropdown.OptionData() { text = countries[a].Name});
		}
	}
	void SetCountries ()
	{
		string[,] grid =CSVReader.CSVR.grid;
		
		for(int a = 0; a<grid.GetUpperBound(1); a++)
		{
			// In each CSV grid column, row 0 is the ID and row 1 the name; countries must already
			// hold an entry for each column.
			countries[a].ID = grid[0,a];
			countries[a].Name = grid[1,a];
		}


	}
}
