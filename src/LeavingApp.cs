using UnityEngine;

/// <summary>
/// The age gate before anything leaves the app. goAgeGate (the DropDownMenu window) shows as an
/// overlay, so the menu state stays as it was.
/// </summary>
public class LeavingApp : MonoBehaviour
{
	public static LeavingApp LA;

	public int iPlayerAge;
	public string currentURL;
	public MenuState menuToReturnTo = MenuState.None;
	public bool bReturnFromVideo;
	public GameObject goAgeGate;

	void Awake()
	{
		LA = this;
	}

	public void GoToThisURL(string url)
	{
		currentURL = url;

		if (Over13Check())
		{
			Application.OpenURL(currentURL);
			currentURL = string.Empty;
		}
	}

	/// <summary>
	/// None means the current state. On failing, remembers the state and shows the gate.
	/// </summary>
	public bool Over13Check(MenuState state = MenuState.None)
	{
		if (ConfirmOver13())
		{
			// A gate left open by a passing Submit (Packs share) stays out of the screenshot.
			goAgeGate.SetActive(false);
			return true;
		}

		if (state == MenuState.None && MenuStates.MS != null)
			state = MenuStates.MS.currentState;

		menuToReturnTo = state;
		goAgeGate.SetActive(true);
		return false;
	}

	public bool ConfirmOver13()
	{
		return iPlayerAge >= 13;
	}

	public void Continue()
	{
		goAgeGate.SetActive(false);

		if (!string.IsNullOrEmpty(currentURL))
		{
			Application.OpenURL(currentURL);
			currentURL = string.Empty;
		}
		else if (menuToReturnTo == MenuState.Share)
		{
			// Carries on the share the gate interrupted.
			Share.S.OpenShareMyMenu();
		}
	}
}
