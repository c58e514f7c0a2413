/*
 * A country filter dropdown that works like the series menu. Choosing a country sets the label,
 * closes the menu and broadcasts the Country value, and closing the menu by toggle broadcasts USA.
 * Each enable presets the country from the current language, so subscribers hear a filter change
 * every time the object appears.
 */
using UnityEngine;
using TMPro;

public class ShowStores : MonoBehaviour
{
    public delegate void DOnFilterChanged(Country country);
    public DOnFilterChanged dOnFilterChanged;

    public static ShowStores SS;
    public GameObject goMenu;
    public TextMeshProUGUI showAllText;
    public ShowUI parentUI;

    private void Awake()
    {
        SS = this;
    }

    private void OnEnable()
    {
        // Without a language controller no preset is applied, and the label keeps its previous
        // text.
        if (LanguageController.LC != null)
        {
            // French, German, Danish and Dutch pick their own country; every other language falls
            // back to USA.
            switch (LanguageController.LC.currentLanguage)
            {
                case Language.French:
                    SetSeriesToShow("France");
                    break;
                case Language.German:
                    SetSeriesToShow("Germany");
                    break;
                case Language.Danish:
                    SetSeriesToShow("Denmark");
                    break;
                case Language.Dutch:
                    SetSeriesToShow("Netherlands");
                    break;
                default:
                    SetSeriesToShow("USA");
                    break;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        if (parentUI != null) { parentUI.dOnHide += Hide; }
    }

    public void Hide()
    {
        goMenu.SetActive(false);
    }

    public void ToggleMenu()
    {
        goMenu.SetActive(!goMenu.activeSelf);
        // The label resets to the fixed word Country whether the menu opens or closes, but only
        // closing broadcasts USA.
        showAllText.text = "Country";

        if (!goMenu.activeSelf)
        {
            if (dOnFilterChanged != null) { dOnFilterChanged(Country.USA); }
        }
    }

    public void SetSeriesToShow(string country)
    {
        print("country = " + country);
        showAllText.text = country;
        goMenu.SetActive(false);

        // An unrecognised name also maps to USA, while the label shows the name exactly as passed.
        Country countryToFilter = EnumeratorHelp.EH.GetCountryEnum(country);

        if (dOnFilterChanged != null) { dOnFilterChanged(countryToFilter); }

    }
}
