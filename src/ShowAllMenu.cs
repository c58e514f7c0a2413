/*
 * A series filter dropdown. Picking a series updates the label, closes the menu and broadcasts
 * that series, while closing the menu by toggle broadcasts Series.All to reset the filter. The
 * label is translated again on every language change and every toggle.
 */
using UnityEngine;
using TMPro;

public class ShowAllMenu : MonoBehaviour
{
    public delegate void DOnFilterChanged(Series series);
    public DOnFilterChanged dOnFilterChanged;

    public GameObject goMenu;
    public TextMeshProUGUI showAllText;
    public ShowUI parentUI;
    public Translation showAllTranslation;
    public DisplayProduct displayProduct;

    // Use this for initialization
    void Start()
    {
        if (parentUI != null) { parentUI.dOnHide += Hide; }
        LanguageController.LC.dOnChangeLanguage += TranslateText;
        TranslateText();

    }

    void TranslateText()
    {
        string translation = LanguageController.LC.GetTranslation(showAllTranslation);
        showAllText.text = translation;
    }

    public void Hide()
    {
        goMenu.SetActive(false);
    }

    public void ToggleMenu()
    {
        goMenu.SetActive(!goMenu.activeSelf);

        string translation = LanguageController.LC.GetTranslation(showAllTranslation);
        showAllText.text = translation;

        // Only closing resets the filter; opening keeps the current one, although the label has
        // already gone back to the translated text.
        if (!goMenu.activeSelf)
        {
            if (dOnFilterChanged != null) { dOnFilterChanged(Series.All); }
        }
    }

    public void SetSeriesToShow(string series)
    {
        print("series = " + series);
        showAllText.text = EnumeratorHelp.EH.GetSeriesStringName(series);
        goMenu.SetActive(false);

        // An unknown key gives Series.None, which DisplayProduct handles as a specific series, not
        // as All.
        Series seriesToFilter = EnumeratorHelp.EH.GetSeriesEnum(series);

        if (dOnFilterChanged != null) { dOnFilterChanged(seriesToFilter); }

        // DisplayProduct is called directly as well as through the delegate, so if the same
        // DisplayProduct is both subscribed and assigned here, it filters twice.
        if (displayProduct != null) { displayProduct.FilterBySeries(seriesToFilter); }
    }
}
