/*
 * Sets this element's anchored y from the screen aspect each time it is enabled and keeps x; a
 * resize while enabled is not picked up.
 */
using UnityEngine;

public class PackCircleBGAdjust : MonoBehaviour 
{
	void OnEnable()
	{
		Adjust();
	}

	void Adjust()
	{
		// 16:9 = 1.7777
		// 16:10 = 1.6
		// 4:3 = 1.333

		var currentRatio = Camera.main.aspect;
		
		// 4:3 (1.333) gives 265; 16:10 (1.6) and 16:9 give 292.
		if(currentRatio < 1.6f)
		{
			var rect = GetComponent<RectTransform>();
			rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 265.0f);
		}
		else
		{
			var rect = GetComponent<RectTransform>();
			rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 292.0f);
		}

	}
}
