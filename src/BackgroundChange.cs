using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the background by menu state; on Home it can fade between random main backgrounds.
/// </summary>
public class BackgroundChange : MonoBehaviour {

	public Sprite[] sBackgrounds;
	//these are for the main background
	public Sprite[] sMainBackgrounds;

    public Color cInitialColor;

    float fTimer = 0;

    public UIState currentState;

    public Image myImage;

    public bool bFadeCharacters;
    public float fFadeMultiplier;

    /// <summary>
    /// Index of the Home sprite shown last, used to avoid showing it twice in a row.
    /// </summary>
    public int lastCharacter = 0;

	// Use this for initialization
	void Start () {
        MenuStates.MS.dOnChangeState += new MenuStates.DOnChangeState(ChangeBackground);
		ChangeBackground(MenuStates.MS.currentState);
        // Make sure we start back at the starting screen with shiny effect
        if (bFadeCharacters)
        {
            // Starts in Waiting; after 5 seconds FadeCharacterImage sets Off, which begins the
            // fade.
            currentState = UIState.Waiting;
            MenuStates.MS.dOnChangeState += new MenuStates.DOnChangeState(StartFade);
            CancelInvoke("FadeCharacterImage");
            Invoke("FadeCharacterImage", 5f);
        }
    }

	private void ChangeBackground(MenuState state){
		//randomize which background we are using
        int myIndex = UnityEngine.Random.Range(0, sMainBackgrounds.Length);
        // Rerolls until the index differs from the last one; with a single sprite it accepts the
        // repeat so the loop cannot spin forever.
        while (myIndex == lastCharacter && sMainBackgrounds.Length > 1)
        {
            myIndex = UnityEngine.Random.Range(0, sMainBackgrounds.Length);
        }

		//choose different background based on different states

		switch (state) {
		case MenuState.Home:
            myImage.sprite = sMainBackgrounds[myIndex];
            lastCharacter = myIndex;
			break;
		// States listed here need sBackgrounds to hold at least two sprites. States not listed
		// keep the current sprite.
		case MenuState.Badges:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.MyCollection:
			//sprite number 2
			myImage.sprite = sBackgrounds[1];
			break;
		case MenuState.WishList:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.HelpLegal:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
        case MenuState.Explore_Intro:
            //sprite number 1
            myImage.sprite = sBackgrounds[0];
            break;
        case MenuState.Explore_HowToPlay:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Explore_Packs:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs_Default:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs_Brand:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs_SubView:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Packs_Starter:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.WhereToBuy:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		case MenuState.Scan:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
        case MenuState.ScanPoster:
            //sprite number 1
            myImage.sprite = sBackgrounds[0];
            break;
        case MenuState.Videos:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		}
	}
    /// <summary>
    /// Schedules the next fade only while on Home; leaving Home cancels it.
    /// </summary>
    private void StartFade(MenuState state)
    {
        // Make sure we're on the starting screen
        if(state == MenuState.Home) {
            // Turn on glossy effect and reset coroutine
            CancelInvoke("FadeCharacterImage");
            Invoke("FadeCharacterImage", 5f);
        }
        else {
            // Make sure it doesn't run in the background for no reason
            CancelInvoke("FadeCharacterImage");
        }
    }

    private void FadeCharacterImage()
    {
        currentState = UIState.Off;
    }

    /// <summary>
    /// Cycle: Off fades out to clear and swaps the sprite, On fades back in, and Waiting holds 5
    /// seconds before the next cycle.
    /// </summary>
    void Update()
    {
        if(MenuStates.MS.currentState != MenuState.Home) {
            return;
        }

        if(currentState == UIState.Off) {
            // With fFadeMultiplier at 0 the timer never grows and the fade never ends.
            fTimer += Time.deltaTime * fFadeMultiplier;
            myImage.color = Color.Lerp(cInitialColor, Color.clear, fTimer);
            if (fTimer >= 1.0f)
            {
                myImage.color = Color.clear;
                fTimer = 0;
                ChangeBackground(MenuState.Home);
                currentState = UIState.On;
            }
        }

        if (currentState == UIState.On)
        {
            fTimer += Time.deltaTime * fFadeMultiplier;
            myImage.color = Color.Lerp(Color.clear, cInitialColor, fTimer);
            if (fTimer >= 1.0f)
            {
                myImage.color = cInitialColor;
                fTimer = 0;
                StartFade(MenuState.Home);
                currentState = UIState.Waiting;
            }
        }
    }
}
