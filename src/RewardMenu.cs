/*
 * Shows the reward window once all badges are complete. It shows congratulations until the
 * wallpapers are saved; after that, the AlreadySavedImages preference keeps the window closed on
 * later visits. It listens to SaveWallpapers while enabled, and OpenWindow reopens the window on
 * demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardMenu : MonoBehaviour
{
    public GameObject goRewardMenu;
    public GameObject goCongratulations;
	public GameObject goSaveCompleted;
	public GameObject goRewardButton;

	public Text titleText;
	public Text messageText;

	public bool bDebugAlreadySavedImages;


    void OnEnable()
    {
		if (BadgeManager.BM == null)
			return;		

		if (BadgeManager.BM.AllCompleted())
		{
			goRewardMenu.SetActive (true);
			goSaveCompleted.SetActive (false);
			goRewardButton.SetActive(true);

			int check = PlayerPrefs.GetInt("AlreadySavedImages");
			if (check == 0)
			{				
				goCongratulations.SetActive(true);
			}

			if (check == 1)
			{				
				goRewardMenu.SetActive(false);
			}
		}
		
        if (SaveWallpapers.SW != null)
        {
			SaveWallpapers.SW.dOnRewardSaved += ShowSaveCompleted;
        }
    }

	void OnDisable()
	{
		if (SaveWallpapers.SW != null)
		{
			SaveWallpapers.SW.dOnRewardSaved -= ShowSaveCompleted;
		}
	}

	void ShowSaveCompleted(string message)
	{
		print ("message = " + message);
		goSaveCompleted.SetActive (true);
		goCongratulations.SetActive (false);
		// Runs for every message SaveWallpapers sends, whether success text or error, and sets the
		// saved flag either way.
		PlayerPrefs.SetInt ("AlreadySavedImages", 1);
	}
    
	public void OpenWindow()
    {
		goRewardMenu.SetActive (true);
		goSaveCompleted.SetActive (false);
		goRewardButton.SetActive (true);
		goCongratulations.SetActive (true);
    }

	public void CloseWindow()
	{
		goRewardMenu.SetActive (false);
	}
}
