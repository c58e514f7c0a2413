using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows this object only while the store filter country is in myCountries.
/// </summary>
public class ShowStore : MonoBehaviour
{

	public Country[] myCountries;

	public IList<Country> myCountry = new List<Country>();

	public UIState currentState;

	// Use this for initialization
	void Start ()
	{
		myCountry = myCountries;

		ShowStores.SS.dOnFilterChanged += CheckShow;
		// Applies the picker's country (the one its label shows) once at start, before any filter
		// change arrives.
		CheckShow (EnumeratorHelp.EH.GetCountryEnum (ShowStores.SS.showAllText.text));

		// Setting currentState to Off up front hides the object at start even when the country matches.
		if (currentState == UIState.Off) {
			gameObject.SetActive (false);
		}

	}

	void CheckShow (Country country)
	{
		
		if (myCountry.Contains (country)) {
			Show ();
		} else {
			Hide ();
		}

	}

	/// <summary>
	/// Does nothing if already On, so repeated filter events do not reactivate it.
	/// </summary>
	public void Show ()
	{
		if (currentState == UIState.On) {
			return;
		}

		gameObject.SetActive (true);
		currentState = UIState.On;

		gameObject.SetActive (true);
	}

	public void Hide ()
	{
		if (currentState == UIState.Off) {
			return;
		}


		currentState = UIState.Off;

		gameObject.SetActive (false);

	}
}
