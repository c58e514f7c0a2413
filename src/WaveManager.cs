using UnityEngine;

/// <summary>
/// Products of a later wave than iReleasedWave are not out yet.
/// </summary>
public class WaveManager : MonoBehaviour
{
	public static WaveManager WM;

	public int iReleasedWave;

	void Awake()
	{
		WM = this;
	}

	public bool isProductAvailable(int wave)
	{
		return wave <= iReleasedWave;
	}
}
