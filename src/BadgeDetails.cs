using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name, requirements and image of BadgeManager's currentBadge.
/// </summary>
public class BadgeDetails : MonoBehaviour {
    public Badge currentBadge;

	public Text badgeName;
	public Text badgeRequirements;
	public Image badgeImage;

	//each badge will have a different name, amount
	//a description of how to earn it
	//and an image
	// Use this for initialization

    void OnEnable()
    {
        Show();
    }

	void Start () {
        // Refreshes the translated text when the language changes.
        LanguageController.LC.dOnChangeLanguage += new LanguageController.DOnChangeLanguage(Show);
    }
	
    public void Show()
    {
        //sets all of the info for the badge you clicked on
        if (BadgeManager.BM != null)
        {
            currentBadge = BadgeManager.BM.currentBadge;

            // An empty name marks the placeholder badge, so the UI is left as it was.
            if (currentBadge.Name != string.Empty)
            {

                //apply translations to badge names and badge requirements
                badgeName.text = LanguageController.LC.GetTranslation(currentBadge.Name);
                print("badgeName.text = " + badgeName.text);
                // badgeRequirements is optional; some layouts have no requirements text.
                if (badgeRequirements != null)
                {
                    badgeRequirements.text = LanguageController.LC.GetTranslation(currentBadge.Description);
                }



                badgeImage.sprite = currentBadge.badgeImage;
               

            }

        }
    }
}
