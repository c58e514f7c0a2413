using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Single instance reached through BR; the last one to wake wins.
/// </summary>
public class BadgeRequirements : MonoBehaviour
{
	public static BadgeRequirements BR;

	public Badge currentBadge;
	public Text tName;
	public Text tDescription;

	void Awake()
	{
		BR = this;
	}

	void OnEnable ()
	{



	}
	


	/// <summary>
	/// Closing always returns to the Badges menu.
	/// </summary>
	public void CloseWindow()
	{
		MenuStates.MS.ChangeState((int)MenuState.Badges);
	}

	
}
