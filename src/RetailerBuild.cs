/*
 * Keeps one persistent instance holding the retailer-build flag; later copies destroy their own
 * GameObject.
 */
using UnityEngine;

public class RetailerBuild : MonoBehaviour {

	public static RetailerBuild RB;
	public bool bRetailerBuild;

	void Awake () {

		DontDestroyOnLoad (this);

		if(RB == null)
			RB = this;
		
		if(RB != null && RB != this)
		{
			Destroy (gameObject);
		}
	}
}
