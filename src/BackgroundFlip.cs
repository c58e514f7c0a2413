using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the background sprite by menu state; unlisted states keep the current one.
/// </summary>
public class BackgroundFlip : MonoBehaviour {

	public Sprite[] sBackgrounds;

	public Image myImage;

	// Use this for initialization
	void Start () {
        MenuStates.MS.dOnChangeState += new MenuStates.DOnChangeState(ChangeBackground);
		ChangeBackground(MenuStates.MS.currentState);
	}

	private void ChangeBackground(MenuState state){
		//choose different background based on different states

		switch (state) {
		case MenuState.Home:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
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
		case MenuState.Videos:
			//sprite number 1
			myImage.sprite = sBackgrounds[0];
			break;
		}
	}

}
