/*
 * Moves the title to a fixed x position when the main camera is narrower than 16:10.
 */
using UnityEngine; 

public class SeriesTitleAdjust : MonoBehaviour 
{
	public RectTransform myRect;

	public float aspect;

	void OnEnable()
	{
		aspect = Camera.main.aspect;

		// A 4:3 screen (1.33) is shifted, while 16:10 (1.6) and 16:9 (1.78) keep their layout; the
		// shift is not undone.
		if(aspect < 1.6f)
		{
			myRect.anchoredPosition = new Vector2((-489.03f), myRect.anchoredPosition.y);
		}
	}
}
