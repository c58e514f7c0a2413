using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Maps each menu state to the screen that back leads to; the flags record where the user came
/// from.
/// </summary>
public class BackButtonNavigation : MonoBehaviour {

    public static BackButtonNavigation BBN;
    public bool bDontReloadState;
    public bool bStarter;
    public bool bReturnToCharacter;
    public Product returnToCharacterPack;
    //use this isntead of the back button on android for confirming you want to leave app
    void Awake() {
        BBN = this;
    }

    /// <summary>
    /// Makes the next back from Packs_Starter or ReleaseWaves go to this pack instead of the
    /// default view.
    /// </summary>
    public void SetReturnToCharacter(Product newPack)
    {
        returnToCharacterPack = newPack;
        bReturnToCharacter = true;
    }
    public void ResetReturnToCharacter()
    {
        returnToCharacterPack = null;
        bReturnToCharacter = false;
    }

    public void ChangeState()
    {
        MenuStates ms = MenuStates.MS;

        print("ChangeState() = " + ms.name);
        //perform back action
        if (ms.currentState == MenuState.Packs_SubView)
        {
            print("Packs_SubView");
            //go back to the product view
            if (PackNavigation.PN.bPack)
            {
                ms.ChangeState((int)MenuState.Packs_Default);
            }
            //if this is a series, go back to the series view
            if (PackNavigation.PN.bSeries)
            {
                ms.ChangeState((int)MenuState.Packs_Brand);
            }
        }
		else if (ms.currentState == MenuState.Packs_Brand){
			print("ViewBySeries");
			//set it to give us our brand selection
			ms.ChangeState((int)MenuState.Packs_Brand);
		}else if (ms.currentState == MenuState.Packs_Default){
			print("ViewByPackType");
			//set it to give us our brand selection
			ms.ChangeState((int)MenuState.Packs_Brand);
		}else if (ms.currentState == MenuState.Packs){
			print("ViewByPack");
			//set it to give us our brand selection
			ms.ChangeState((int)MenuState.Packs_SubView);
		}else if (ms.currentState == MenuState.Packs_Starter) {
			print("ViewByPack");
            // The return target is not reset here, so it stays set after leaving Packs_Starter.
            if (!bReturnToCharacter)
            {
                //set it to give us our brand selection
                ms.ChangeState((int)MenuState.Packs_Default);
            }
            else if (bReturnToCharacter)
            {
                PackNavigation.PN.GoToSeries(returnToCharacterPack);
            }
			// Cleared after use so a later back does not return to the starter view.
			bStarter = false;
			
        }
		else if (ms.currentState == MenuState.WhereToBuy)
        {
			print("View Pack");

			if (!bStarter)
				ms.ChangeState ((int)MenuState.Packs);
			else if (bStarter)
				ms.ChangeState ((int)MenuState.Packs_Starter);
			bStarter = false;
        }
        else if (ms.currentState == MenuState.Share)
        {
            print("share");
            //need to figure out if where we came form My Collection or something else
            switch (Share.S.currentScene)
            {
                // Matches the share scene title text exactly; any other title leaves the state
                // unchanged.
                case ("MY COLLECTION"):
                    ms.ChangeState((int)MenuState.MyCollection);
                    break;
                case ("MY WISH LIST"):
                    ms.ChangeState((int)MenuState.WishList);
                    break;
            }

        }
        else if (ms.currentState == MenuState.ScreenShot)
        {
            print("Packs");
            // Tells the pack page not to rebuild when it is the state being returned to.
            bDontReloadState = !bStarter;
            //can come from packs_view or packs_starter
            if (!bStarter)
                ms.ChangeState((int)MenuState.Packs);
            else if (bStarter)
                ms.ChangeState((int)MenuState.Packs_Starter);
            bStarter = false;
        }
        else if (ms.currentState == MenuState.VideoChooseCharacter)
        {
            print("Packs");
            bDontReloadState = !bStarter;
            //can come from packs_view or packs_starter
            if (!bStarter)
            {
                print("loaded level = " + Application.loadedLevel);
                // Scene 0 goes through product navigation and scene 1 through the menu state; in
                // other scenes nothing changes.
                switch (Application.loadedLevel)
                {
                    case 0:
                        PackNavigation.PN.GoToProductPage(PackNavigation.PN.currentPack);
                        break;
                    case 1:
                        ms.ChangeState((int)MenuState.Packs);
                        break;
                }
            }
            else if (bStarter)
                ms.ChangeState((int)MenuState.Packs_Starter);
            bStarter = false;
        }
        else if (ms.currentState == MenuState.LoadingVideo)
        {
            print("LoadingVideo");
            bDontReloadState = LeavingApp.LA.menuToReturnTo == MenuState.Packs;
            print("menu to return to =  " + LeavingApp.LA.menuToReturnTo.ToString());
            ms.ChangeState((int)LeavingApp.LA.menuToReturnTo);
            // Cleared so a later back does not reuse the stored menu.
            LeavingApp.LA.menuToReturnTo = MenuState.None;
        }
        else if (ms.currentState == MenuState.ReleaseWaves)
        {
            print("videos");
            if (!bReturnToCharacter)
            {
                ms.ChangeState((int)MenuState.Packs_Default);
            }
            else if (bReturnToCharacter)
            {
                PackNavigation.PN.GoToProductPage(returnToCharacterPack);
                ResetReturnToCharacter();
            }
        }
        else if (ms.currentState == MenuState.LegoSelfie || ms.currentState == MenuState.ScanAndBuild) {
            ms.ChangeState((int)MenuState.Scan);
        }
        // This is a separate if, not an else-if, so it is checked after the branches above have
        // changed the state.
        if (ms.currentState == MenuState.ScanPoster)
        {
            ms.ChangeState((int)MenuState.Home);
        }
    }

    public void SetStarter()
    {
        bStarter = true;
    }
}
