/*
 * Activates newtButton when the reported country code is US and the current UTC time has not
 * passed a fixed cutoff; nothing here hides it again.
 */
using UnityEngine;

public class NewtPosterButton : MonoBehaviour 
{
	public GameObject newtButton;

	void Start () 
	{
		DynamicCountry.DC.dOnGotCountry += DisplayButton;
	}

	void DisplayButton (string countryCode)
	{
		print("DisplayButton = " + countryCode);

		// Date check
		// State/Country check

		if(countryCode.ToUpper() != "US")
		{
			return;
		}

		System.DateTime dt = System.DateTime.UtcNow;

		string dateString = string.Empty;

		if(Debug.isDebugBuild)
		{
			dateString = "03/31/2017";
		}
		else
		{
			dateString = "03/31/2017";
		}

		// Parsed with the invariant culture as month/day/year at midnight, so the button is no
		// longer shown once the cutoff day begins in UTC.
		System.DateTime compareDT = System.Convert.ToDateTime(dateString, System.Globalization.CultureInfo.InvariantCulture);

		if(dt > compareDT)
		{
			return;
		}

		print("Passed date check");

		newtButton.SetActive(true);
	}
}
