/*
 * Swaps this RectTransform's anchors between two presets: Set(true) applies minOn and maxOn, and
 * Set(false) applies minOff and maxOff.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeAnchor : MonoBehaviour {

	
	public Vector2 minOff;
	public Vector2 maxOff;

	public Vector2 minOn;
	public Vector2 maxOn;

	
	
	public void Set(bool bOn)
	{
		if(bOn == false)
		{
			GetComponent<RectTransform>().anchorMax = maxOff;
			GetComponent<RectTransform>().anchorMin = minOff;
		}

		else if(bOn == true)
		{
			GetComponent<RectTransform>().anchorMax = maxOn;
			GetComponent<RectTransform>().anchorMin = minOn;
		}
	}

}
