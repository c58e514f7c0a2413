/*
 * Holds the current menu state and runs each change in two phases. ChangeState sets currentState
 * and raises dOnLoadBefore. ExecuteStateChange later raises dOnChangeState with that state and
 * then dOnLoadAfter, so state listeners hear of a change only in the second phase. The integer
 * overload lets UI callers pick a state by index. AfterLoad sends analytics for some states before
 * raising dOnLoadAfter.
 */
using UnityEngine;

public class MenuStates : MonoBehaviour 
{
	public static MenuStates MS;

	public delegate void DOnChangeState (MenuState state);
	public DOnChangeState dOnChangeState;

	public delegate void DOnLoadAnimation ();
	public DOnLoadAnimation dOnLoadBefore;
	public DOnLoadAnimation dOnLoadAfter;



	public MenuState currentState;

	void Awake()
	{
		MS = this;
	}

	public void ChangeStateFX(int state, bool fx)
	{
	}

	public void ChangeState (int state)
	{
		// In the Scan scene a request for Packs_SubView becomes Packs before any other step.
		if(Application.loadedLevelName == "Scan" && state == (int)MenuState.Packs_SubView)
		{
			print("Trying to go to SubView");

			state = (int)MenuState.Packs;
		}

		// Reads the state being left, before the switch replaces it, so leaving Home plays the
		// scene-change sound.
		if(currentState == MenuState.Home)
		{
			ChangeSceneSound();
		}

		print("ChangeState = " + state);

		// Indices map to states through this switch, not through the enum's numeric values; an
		// index outside 0 to 28 changes no state.
		switch(state)
		{
            case 0:
                ChangeState(MenuState.Home);
                ChangeSceneSound();
                break;
            case 1:
                ChangeState(MenuState.Badges);
                break;
            case 2:
                ChangeState(MenuState.MyCollection);
                break;
            case 3:
                ChangeState(MenuState.WishList);
                break;
            case 4:
                ChangeState(MenuState.HelpLegal);
                break;
            case 5:
                ChangeState(MenuState.Explore_Intro);
                break;
            case 6:
                ChangeState(MenuState.Explore_HowToPlay);
                break;
            case 7:
                ChangeState(MenuState.Explore_Packs);
                break;
            case 8:
                ChangeState(MenuState.Packs_Default);
                break;
            case 9:
                ChangeState(MenuState.Packs_Brand);
                break;
            case 10:
                ChangeState(MenuState.Packs_SubView);
                break;
            case 11:
                ChangeState(MenuState.Packs);
                break;
            case 12:
                ChangeState(MenuState.Packs_Starter);
                break;
            case 13:
                ChangeState(MenuState.WhereToBuy);
                break;
            case 14:
                ChangeState(MenuState.Scan);
                break;
            case 15:
                ChangeState(MenuState.Videos);
                break;
            case 16:
                ChangeState(MenuState.Badges_Requirements);
                break;
            case 17:
                ChangeState(MenuState.LeavingApp);
                break;
            case 18:
                ChangeState(MenuState.LoadingVideo);
                break;
            case 19:
                ChangeState(MenuState.Share);
                break;
            case 20:
                ChangeState(MenuState.ScreenShot);
                break;
            case 21:
                ChangeState(MenuState.VideoChooseCharacter);
                break;
            case 22:
                ChangeState(MenuState.ReleaseWaves);
                break;
            case 23:
                ChangeState(MenuState.Intro);
                break;
            case 24:
                ChangeState(MenuState.WBID);
                break;
            case 25:
                ChangeState(MenuState.EventMenu);
                break;
            case 26:
                ChangeState(MenuState.LegoSelfie);
                break;
            case 27:
                ChangeState(MenuState.ScanAndBuild);
                break;
            case 28:
                ChangeState(MenuState.ScanPoster);
                break;
		}
	}

	public void ChangeState (MenuState state)
	{
		print("ChangeState with state = " + state.ToString());

		// Set before dOnLoadBefore, so its listeners already read the new currentState, while
		// dOnChangeState waits for ExecuteStateChange.
		currentState = state;
	

		if(dOnLoadBefore != null)
		{
			dOnLoadBefore();
		}
	}


	public void ExecuteStateChange()
	{
		if(dOnChangeState != null)
		{
			dOnChangeState(currentState);
		}

        if(dOnLoadAfter != null)
		{
			dOnLoadAfter();
		}
	}

	public void AfterLoad()
	{
		print("AfterLoad = " + currentState.ToString());

        // Relies on BadgeManager.BM and AnalyticsManager.AM being set whenever the matching state
        // is current.
        if (currentState == MenuState.Packs)
        {
            BadgeManager.BM.BadgeViewPackCheck();
        }

		if(currentState == MenuState.Home)
		{
			AnalyticsManager.AM.SendEvent("home_menu_event");
		}

       
        if (currentState == MenuState.ReleaseWaves)
        {
            AnalyticsManager.AM.SendEvent("release_poster_viewed");
        }
        
		if(dOnLoadAfter != null)
		{
			dOnLoadAfter();
		}

	}

	void ChangeSceneSound()
	{
		// Random pitch between 1.0 and 1.5 at volume 0.55, so repeated changes do not sound
		// identical.
		float pitch = UnityEngine.Random.Range(1.0f, 1.5f);

		SoundController.SC.PlayOptions("screen_change", 0.55f, pitch);
	}


}
