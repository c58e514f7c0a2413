/*
 * Switches its GameObject off on enable outside development builds.
 */
using UnityEngine;


public class DebugObject : MonoBehaviour {

	void OnEnable()
	{
		if(!Debug.isDebugBuild)
		{
			gameObject.SetActive(false);
		}
	}

}
