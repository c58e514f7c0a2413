using UnityEngine;
using TMPro;

/// <summary>
/// This sets the position and font size of bottom menu items depending on the current language.
/// </summary>

[System.Serializable]
public class myUILanguageElement
{
    public Language myLanguage;

    public float fontSizeMin;
    public float fontSizeMax;

    public float posMin;
    public float posMax;
}

public class BottomMenuText : MonoBehaviour 
{
	public RectTransform myRect;
	public TextMeshProUGUI[] tmpObjects;
	public myUILanguageElement[] elements;

	public float aspectMax;
	public float aspectMin;

	public float yPosMax;
	public float yPosMin;

	void Start ()
	{
        //setting the event listeners to SetPos
		LanguageController.LC.dOnChangeLanguage += SetPos;
		Invoke("StartWait", 0.0f);
	}

	void StartWait ()
	{
        //calls the method to set position
		SetPos();
	}

	void SetPos()
	{
        //checks if LC isnt null.
		if (LanguageController.LC == null)
		{
			return;
		}

        //current aspect ratio
		var aspectRatio = Camera.main.aspect;
        //converting aspect value from the aspect range to 0 to 1
		var fAspect = ConvertRange(aspectRatio, aspectMin, aspectMax, 0, 1);

        //check each element in the set languages.
		foreach (var element in elements)
        {
            //check for the prefered language 
			if (element.myLanguage == LanguageController.LC.currentLanguage)
			{
                //lerps from the min to max position of x and y axis.
				myRect.anchoredPosition = Vector2.Lerp(new Vector2(element.posMin, yPosMin), new Vector2(element.posMax, yPosMax), fAspect);

                //loops through tmpObjects
				foreach (var text in tmpObjects)
				{   
                    //converting the aspect ratio to our preferd font size.
					var setFont = ConvertRange(aspectRatio, aspectMin, aspectMax, element.fontSizeMin, element.fontSizeMax);
                    //sets the new font size.
					text.fontSize = setFont;
				}
			}
		}
	}

	public float ConvertRange(float value, float rangeAStart, float rangeAEnd, float rangeBStart, float rangeBEnd) 
	{
        //defining new value.
		var fValue = ((value - rangeAStart) / (rangeAEnd - rangeAStart)) * (rangeBEnd - rangeBStart) + rangeBStart;

		return fValue;
	}
}
