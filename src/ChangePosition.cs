/*
 * SetPosition moves this RectTransform's anchored position to posOn when passed true and to posOff
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangePosition : MonoBehaviour {

	
	
	
	public Vector2 posOn;
	public Vector2 posOff;

	
	
	
	
	
	
	public void SetPosition(bool bOn)
	{
		if(bOn == false)
		{
			GetComponent<RectTransform>().anchoredPosition = posOff;
		}

		else if(bOn == true)
		{
			GetComponent<RectTransform>().anchoredPosition = posOn;
		}
	}

}
