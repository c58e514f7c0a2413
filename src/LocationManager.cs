/*
 * Reads the device location once at start and tests it against fixed latitude and longitude boxes:
 * one for the UK, and a mainland US box with Alaska and Hawaii as extra boxes. The getLocationData
 * coroutine waits for the location service, stores the results in the static bInUk and the
 * instance bInUS, raises dOnGetUSLocation with the US result, then stops the service. In debug
 * builds a test coordinate can preset bInUS, and ToggleUK flips bInUk by hand. getAddress
 * reverse-geocodes the last fix over the web and prints state and city.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using UnityEngine.UI;

public class LocationManager : MonoBehaviour
{
	public delegate void OnGetUSLocation (bool b);

	public static LocationManager LM;
    public OnGetUSLocation dOnGetUSLocation;

	/// <summary>
	/// Static, so other code can read it without a reference; written by getLocationData and
	/// ToggleUK.
	/// </summary>
	public static bool bInUk = false;

	public bool bInUS = false;
	public Text locationText = null;
	public Text buttonText = null;
	public GameObject goInsideUK = null;

	public bool test = false;
	public float latTest = 17.92f;
	public float lonTest = -62.83f;

	/// <summary>
	/// Each region is an open box: a point exactly on an edge counts as outside, because every
	/// check uses strict comparisons.
	/// </summary>
	private float Top = 65.0f;
	private float Bot = 45.0f;
	private float Left = -15.0f;
	private float Right = 10.0f;

	private float usTop = 49.59f;
	private float usBot = 24.18f;
	private float usLeft = -125.81f;
	private float usRight = -65.78f;

    private float alaskaTop = 71.65f;
    private float alaskaBot = 52.09f;
    private float alaskaLeft = -178.79f;
    private float alaskaRight = -140.14f;

    private float hawaiiTop = 24.84f;
    private float hawaiiBot = 18.09f;
    private float hawaiiLeft = -165.66f;
    private float hawaiiRight = -154.23f;

    /// <summary>
    /// buttonText must be assigned in every build and goInsideUK in debug builds, since Awake uses
    /// them unconditionally there.
    /// </summary>
    private void Awake()
    {
		LM = this;

		if(Debug.isDebugBuild)
		{
			goInsideUK.SetActive(true);
		}

        buttonText.text = "NOT IN UK";
	}	

	void Start () 
	{
		print("LocationManager Start");

		if(Debug.isDebugBuild)
		{			
			if(test)
			{
				// With the default test values, lat 17.92 and lon -62.83, InUSCheck returns false:
				// 17.92 is not above 24.18, 52.09 or 18.09, so the mainland, Alaska and Hawaii
				// boxes all fail. A later successful fix overwrites this.
				bInUS = InUSCheck(latTest, lonTest);
			}
		}

		StartCoroutine(getLocationData());
	}
			

	IEnumerator getLocationData()
	{
		print("getLocationData");

        // With location services off, nothing is set and dOnGetUSLocation is never raised.
        if (!Input.location.isEnabledByUser)
        {
            yield break;
        }

		Input.location.Start();

        int maxWait = 20;

		while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) 
		{
			yield return new WaitForSeconds (1);
			maxWait--;
		}

		// maxWait reaches 0 only if all 20 one-second waits passed while still initializing, so
		// this is the timeout path.
		if (maxWait < 1) 
		{
			print ("Timed out");
			Input.location.Stop();
			yield break;
		}

		if (Input.location.status == LocationServiceStatus.Failed) 
		{
			print ("Unable to determine device location");
			Input.location.Stop();
			yield break;
		}

		print("Location: " + Input.location.lastData.latitude + " " + Input.location.lastData.longitude + " " + Input.location.lastData.altitude + " " + Input.location.lastData.horizontalAccuracy + " " + Input.location.lastData.timestamp);

		bInUk = InUKCheck(Input.location.lastData.latitude, Input.location.lastData.longitude);

		bInUS = InUSCheck(Input.location.lastData.latitude, Input.location.lastData.longitude);

        // Raised only after a successful fix; listeners get no call on timeout or failure.
        if (dOnGetUSLocation != null)
        {
            dOnGetUSLocation(bInUS);
        }

		Input.location.Stop();
	}

	public void ToggleUK()
	{
		// Overrides whatever getLocationData stored, and a fix arriving later overwrites this
		// toggle again.
		bInUk = !bInUk;

		if(bInUk == false)
		{
			buttonText.text = "NOT IN UK";
		}
		else if(bInUk == true)
		{
			buttonText.text = "IN UK";
		}
	}

	public bool InUKCheck(float lat, float lon)
	{
		bool bLat = false;
		bool bLon = false;

		if(lat < Top && lat > Bot)
		{
			print("latitude = true");

			bLat = true;
		}

		if(lon > Left && lon < Right)
		{
			print("longitude = true");

			bLon = true;
		}

		if(bLat && bLon)
		{
			print("Inside UK");

			return true;

		}
		else
		{
			print("Outside UK");

			return false;
		}
	}

	/// <summary>
	/// Tests the mainland box, then Alaska, then Hawaii, returning on the first match. It needs a
	/// DebugHelp component on the same object, because both mainland outcomes log through it.
	/// </summary>
	public bool InUSCheck(float lat, float lon)
	{
		bool bLat = false;
		bool bLon = false;

		if(lat < usTop && lat > usBot)
		{
			print("latitude = true");

			bLat = true;
		}

		if(lon > usLeft && lon < usRight)
		{
			print("longitude = true");

			bLon = true;
		}      
        
		if(bLat && bLon)
		{
			print("Inside US");

			GetComponent<DebugHelp>().AddLog("Inside US");

			return true;
		}

        // Each helper logs its own inside or outside result, so a point outside all three leaves
        // three outside entries.
        if (InAlaskaCheck(lat, lon))
        {
            return true;
        }

        if (InHawaiiCheck(lat, lon))
        {
            return true;
        }

		print("Outside US");

		GetComponent<DebugHelp>().AddLog("Outside US");

		return false;
	}

    public bool InAlaskaCheck(float lat, float lon)
    {
        bool bLat = false;
        bool bLon = false;

        if (lat < alaskaTop && lat > alaskaBot)
        {
            print("latitude = true");

            bLat = true;
        }

        if (lon > alaskaLeft && lon < alaskaRight)
        {
            print("longitude = true");

            bLon = true;
        }

        if (bLat && bLon)
        {
            print("Inside Alaska");

            GetComponent<DebugHelp>().AddLog("Inside Alaska");

            return true;
        }
        
        print("Outside Alaska");

        GetComponent<DebugHelp>().AddLog("Outside Alaska");

        return false;
    }

    public bool InHawaiiCheck(float lat, float lon)
    {
        bool bLat = false;
        bool bLon = false;

        if (lat < hawaiiTop && lat > hawaiiBot)
        {
            print("latitude = true");

            bLat = true;
        }

        if (lon > hawaiiLeft && lon < hawaiiRight)
        {
            print("longitude = true");

            bLon = true;
        }

        if (bLat && bLon)
        {
            print("Inside Hawaii");

            GetComponent<DebugHelp>().AddLog("Inside Hawaii");

            return true;
        }
        
        print("Outside Hawaii");

        GetComponent<DebugHelp>().AddLog("Outside Hawaii");

        return false;
    }

	IEnumerator getAddress()
	{	
		print("getAddress");

		// Uses the last fix, so it only means something after the location service has produced
		// one.
		var www = new WWW( string.Format( "https://maps.google.com/maps/api/geocode/json?latlng={0},{1}&sensor=false&key=YOUR_API_KEY", Input.location.lastData.latitude, Input.location.lastData.longitude ) );
		yield return www;

		var json = Json.jsonDecode( www.text ) as System.Collections.IDictionary;
		var jsonList = json["results"] as System.Collections.IList;

		if( jsonList.Count > 0 )
		{
			var result = jsonList[0] as System.Collections.IDictionary;
			var addrComponents = result["address_components"] as System.Collections.IList;
			string city = string.Empty;
			string state = string.Empty;

			// A first-level administrative area fills state and a second-level one fills city; a
			// later component of the same level overwrites an earlier one.
			for( var i = 0; i < addrComponents.Count; i++ )
			{
				var addrComponent = addrComponents[i] as System.Collections.IDictionary;
				var types = addrComponent["types"] as System.Collections.IList;

				if( types.Contains( "administrative_area_level_1" ) )
				{
					state = addrComponent["short_name"].ToString();
				}
				else if( types.Contains( "administrative_area_level_2" ) )
				{
					city = addrComponent["short_name"].ToString();
				}
			}

			print("lattitude = " + Input.location.lastData.latitude);
			print("longitude = " + Input.location.lastData.longitude);
			print("city = " + city);
			print("state = " + state);
		}
	}
}
