/*
 * Reports each help-menu click as analytics event click_ plus the given name.
 */
using UnityEngine;


public class CTR_HelpMenu : MonoBehaviour {

	public void Click (string name)
	{
		AnalyticsManager.AM.SendEvent ("click_" + name);
	}

}
