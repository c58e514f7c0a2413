using UnityEngine;

/// <summary>
/// The selfie screen's overlay, hidden while a photo is taken.
/// </summary>
public class Selfie : MonoBehaviour
{
	public static Selfie S;

	public GameObject[] goOverlayObjects;

	void Awake()
	{
		S = this;
	}

	public void HideObjects()
	{
		foreach (GameObject goObject in goOverlayObjects)
			goObject.SetActive(false);
	}

	public void ShowObjects()
	{
		foreach (GameObject goObject in goOverlayObjects)
			goObject.SetActive(true);
	}
}
