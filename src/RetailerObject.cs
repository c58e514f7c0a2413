/*
 * Hides its own GameObject whenever it is enabled in a retailer build.
 */
using UnityEngine;

public class RetailerObject : MonoBehaviour {

	void OnEnable()
	{
		if (RetailerBuild.RB.bRetailerBuild)
		{
			gameObject.SetActive (false);
		}
	}
}
