/*
 * Displays one Series value with an image loaded from Resources, or its name as text when no
 * sprite loads, and on selection hands the series to PackNavigation before changing menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeriesObject : MonoBehaviour
{
	public Series mySeries;
	public bool bDead;
	public Text tName;
	public Image seriesImage;

	
	void OnBecameVisible() {
		seriesImage.enabled = true;
	}

	void OnBecameInvisible() {
		seriesImage.enabled = false;
	}
		
	public void Initialize()
	{
		tName.text = mySeries.ToString();

		if (seriesImage != null) {
			string seriesFileName = mySeries.ToString ();

			seriesImage.sprite = Resources.Load<Sprite> ("Series/" + seriesFileName);

			seriesImage.preserveAspect = true;
		}

		// Covers both a missing Image and a failed load, since Resources.Load returns null when no
		// sprite matches Series/ plus the name.
		if (seriesImage == null || seriesImage.sprite == null) {
			tName.gameObject.SetActive (true);
		}

		if (mySeries == Series.None) {
			Destroy(gameObject);
		}
	}

	public void ChangeState (int num)
	{
		PackNavigation PN = PackNavigation.PN;

		PN.bSeries = true;
		PN.bPack = false;

		PN.currentSeriesType = mySeries;
		MenuStates.MS.ChangeState (num);
	}

	void Die()
	{
		if (bDead == true) {
			return;
		}

		Destroy (gameObject);
	}
}
