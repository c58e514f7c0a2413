/*
 * Holds game-wide state: level and flags in static fields, progress in PlayerPrefs under fixed
 * keys. Booleans are stored as ints, 1 for true and 0 for false. Per-level values use a key prefix
 * plus the level number, and the totals sum those per-level getters.
 */
using UnityEngine;
public class GLOBAL : MonoBehaviour
{
	// Level
	public static int iLevel = 0;


	// Tutorial Bool
	public static bool bTutorial = false;

	public static bool bStoryEnd = false;

	public static bool bFacebookReauthorized = false;

	// Audio Bool
	public static bool bAudio {
		// PlayerPrefs.GetInt returns 0 for a missing key, so audio reads as off until it is set;
		// any stored value other than 1 also reads false.
		get {

			bool bValue;

			switch (PlayerPrefs.GetInt ("bAudio")) {
			case 0:
				bValue = false;
				break;
			case 1:
				bValue = true;
				break;
			default:
				bValue = false; 
				break;
			}
			return bValue;
		}

		set {


			if (value == false) {
				PlayerPrefs.SetInt ("bAudio", 0);
			} else if (value == true) {
				PlayerPrefs.SetInt ("bAudio", 1);
			}
		}
	}


	public static bool bShowedComic {
		get {

			bool bValue;

			switch (PlayerPrefs.GetInt ("bShowedComic")) {
			case 0:
				bValue = false;
				break;
			case 1:
				bValue = true;
				break;
			default:
				bValue = false; 
				break;
			}
			return bValue;
		}

		set {

			if (value == false) {
				PlayerPrefs.SetInt ("bShowedComic", 0);
			} else if (value == true) {
				PlayerPrefs.SetInt ("bShowedComic", 1);
			}
		}
	}

	public static int ITier {

		// Ten levels per tier: 10 and below (including 0 and negatives) give 1, 11 to 20 give 2,
		// 21 to 30 give 3, above 30 give 4.
		get {

			if (iLevel < 11) {

				return 1;
			} 

			if (iLevel > 10 && iLevel < 21) {

				return 2;
			} 

			if (iLevel > 20 && iLevel < 31) {

				return 3;
			} 

			if (iLevel > 30) {

				return 4;
			} 

			return 0;
		}

	}

	public static int IGummixEaten {
		get {

			return PlayerPrefs.GetInt ("IGummixEaten");

		}

		// The assigned value is ignored and any assignment adds one to the stored count, so
		// IGummixEaten = 0 on a count of 5 stores 6; ITotalKMs works the same way.
		set {

			int iGummixEaten = PlayerPrefs.GetInt ("IGummixEaten");
			iGummixEaten = iGummixEaten + 1;

			PlayerPrefs.SetInt ("IGummixEaten", iGummixEaten);
		}
	}

	public static int GetTotalGameScore ()
	{
		int totalScore = 0;

		// Sums high scores for levels 1 to 40, while GetTotalStars below also includes level 0.
		for (int level = 1; level < 41; level++) {
			totalScore += GetHighScore (level);
		}

		return totalScore;

	}

	public static int ITotalKMs {
		get {

			return PlayerPrefs.GetInt ("TotalKMs");

		}

		set {

			int iTotalKMs = PlayerPrefs.GetInt ("TotalKMs");
			iTotalKMs = iTotalKMs + 1;

			PlayerPrefs.SetInt ("TotalKMs", iTotalKMs);
		}
	}

	public static void SetHighScore (int level, int score)
	{
		PlayerPrefs.SetInt ("HighScore_Level" + level, score);
	}

	public static int GetHighScore (int level)
	{
		return PlayerPrefs.GetInt ("HighScore_Level" + level);
	}



	public static void SetStars (int level, int score)
	{
		PlayerPrefs.SetInt ("HighStars_Level" + level, score);
	}

	public static int GetStars (int level)
	{
		return PlayerPrefs.GetInt ("HighStars_Level" + level);
	}

	public static int GetTotalStars ()
	{
		int totalStars = 0;

		for (int level = 0; level < 41; level++) {
			totalStars += GetStars (level);
		}

		return totalStars;

	}

}
