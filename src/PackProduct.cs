/*
 * Fills in one pack tile in a product list from the Product passed to Initialize, which runs the
 * base setup first and then reads myPack set there. Starter packs get fixed English labels and a
 * button that opens the starter page. Other packs get a translated series and type name, character
 * labels laid out by how many characters the pack has, and a type colour when a ColorManager
 * exists. The character image is enabled only while the tile is visible, and ChangeState opens the
 * pack's product page.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackProduct : PackObject
{
	public Image fadedCircle;
	public Text charactersText;
	public Text additionalItemsText;
	public bool bUseButton;



	void OnBecameVisible() {
		characterImage.enabled = true;
	}

	void OnBecameInvisible() {
		characterImage.enabled = false;
	}

	void GoToStarter(Button b)
	{
		MenuStates.MS.ChangeState(MenuState.Packs_Starter);
		Debug.Log ("Button '" + b.name + "' pressed!");
	}





	public override void Initialize(Product newPack)
	{
		base.Initialize(newPack);

		if(myPack.PackType == Pack.Starter)
		{
			characterImage.sprite = Resources.Load<Sprite>("Packs/" + newPack.Number);
			productText.text = "Starter Pack";
			charactersText.text = "Batman, Gandalf & Wyldstyle";
			additionalItemsText.text = "Batmobile vehicle";


			Button button = GetComponent<Button>();
			// Clearing first stops a reused tile from gaining one extra click handler each time
			// Initialize runs.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener( () => { GoToStarter( button ); } );


		}
		else
		{
			characterImage.sprite = Resources.Load<Sprite>("Packs/" + newPack.Number);

			string _series = EnumeratorHelp.EH.GetSeriesStringName(newPack.series.ToString());
			string series = LanguageController.LC.GetTranslation(_series);
			string type = LanguageController.LC.GetTranslation(newPack.PackType.ToString());

			productText.text = series + " " + type;

			print ("productText = " + productText.text);

			// The count picks the layout. With ["A","B","C"] the main line shows B and the extra
			// line "A / C". With four it shows "B & C" and "A / D". Counts other than 2, 3 or 4
			// leave both texts as they were.
			switch (newPack.characters.Length)
			{
			case 2:
				charactersText.text = LanguageController.LC.GetTranslation(newPack.characters[0]);
				additionalItemsText.text = LanguageController.LC.GetTranslation (newPack.characters [1]);
				break;
			
			case 3:
				charactersText.text = LanguageController.LC.GetTranslation (newPack.characters [1]);
				additionalItemsText.text = LanguageController.LC.GetTranslation (newPack.characters [0]) + " / " + LanguageController.LC.GetTranslation (newPack.characters [2]);
				break;

			case 4:
				charactersText.text = LanguageController.LC.GetTranslation (newPack.characters [1]) + " & " + LanguageController.LC.GetTranslation (newPack.characters [2]);
				additionalItemsText.text = LanguageController.LC.GetTranslation (newPack.characters [0]) + " / " + LanguageController.LC.GetTranslation (newPack.characters [3]);
				break;
			}

			if (ColorManager.CM != null)
			{
				// Only types whose names upper-case to TEAM, FUN, LEVEL or STORY are recoloured;
				// any other type keeps its current circle and text colour.
				switch (newPack.PackType.ToString().ToUpper())
				{
				case "TEAM":
					fadedCircle.color = ColorManager.CM.orangeColor;
					productText.color = ColorManager.CM.orangeColor;
					break;

				case "FUN":
					fadedCircle.color = ColorManager.CM.greenColor;
					productText.color = ColorManager.CM.greenColor;
					break;

				case "LEVEL":
					fadedCircle.color = ColorManager.CM.yellowColor;
					productText.color = ColorManager.CM.yellowColor;
					break;

				case "STORY":
					fadedCircle.color = ColorManager.CM.lightPurpleColor;
					productText.color = ColorManager.CM.lightPurpleColor;
					break;
				}
			}
		}
	}

	// When user clicks from list of products
	public override void ChangeState(int num)
	{
		// Starter packs are first registered with BackButtonNavigation, and then every pack goes
		// to its product page.
		if(myPack.PackType == Pack.Starter)
		{
			BackButtonNavigation.BBN.SetReturnToCharacter(myPack);
		}
		PackNavigation.PN.GoToProductPage(myPack);
	}	
}
