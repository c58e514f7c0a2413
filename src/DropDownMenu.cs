/*
 * Runs an age gate. The player picks an age from a dropdown, and Submit asks LeavingApp whether it
 * passes before either continuing or showing the denied panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropDownMenu : MonoBehaviour
{
    public GameObject goMenu;
    public GameObject goGate;
    public GameObject goDenied;
    public Text tAge;

    public bool bAgeIsSet;
    public bool bOpen;

    private void OnEnable()
    {
        // Once an age has been chosen on this instance, re-enabling shows the denied panel instead
        // of the gate, whether or not that age passed.
        if (!bAgeIsSet)
        {
            goGate.SetActive(true);
            goDenied.SetActive(false);
        }

        if (bAgeIsSet)
        {
            goGate.SetActive(false);
            goDenied.SetActive(true);
        }
    }

    public void MenuToggle()
    {
        bOpen = !bOpen;
        goMenu.SetActive(bOpen);
    }

    public void ChangeAge(int age)
    {
        LeavingApp.LA.iPlayerAge = age;
        bAgeIsSet = true;
        tAge.text = "" + LeavingApp.LA.iPlayerAge;
        CloseMenu();
    }

    void CloseMenu()
    {
        bOpen = false;
        goMenu.SetActive(false);
    }

    public void Submit()
    {
        print("Submit");
        if (LeavingApp.LA.ConfirmOver13())
        {
            // A passing age on either pack menu opens the share menu instead of calling
            // LeavingApp.Continue.
            if (MenuStates.MS.currentState == MenuState.Packs || MenuStates.MS.currentState == MenuState.Packs_Starter)
            {
                Share.S.OpenShareMyMenu();
                return;
            }

            LeavingApp.LA.Continue();
        }
        else
        {
            goGate.SetActive(false);
            goDenied.SetActive(true);
        }
    }

}
