/*
 * Shows badges one at a time in a panel that slides in. Show queues each badge; unless the panel
 * rests at endPosition, the front badge's translated name and sprite are shown, Reset is scheduled
 * three seconds on and FixedUpdate slides the panel in. Reset returns the panel to startPosition,
 * drops the front badge and shows the next. TranslateText is hooked to language changes in Start
 * and retranslates the front badge.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BadgeNotification : MonoBehaviour
{
	public Text badgeName;
	public Image badgeImage;
	public RectTransform myRect;
	public Vector2 startPosition;
	float timer;
	public bool bAnimate;
	public Vector2 endPosition;
	public AnimationCurve animCurve;
	public  List<Badge> currentBadge = new List<Badge>();


	
	// Use this for initialization
	void Start ()
	{
		LanguageController.LC.dOnChangeLanguage += TranslateText;

	}

	public void Show(Badge badgeToShow)
	{

		currentBadge.Add(badgeToShow);
		print("currentBadge count = "+currentBadge.Count);
		// At endPosition a badge is already showing, so the new one waits in the queue until Reset
		// removes the displayed one.
		if(myRect.anchoredPosition == endPosition)
			return;
		// A badge with an empty Name is not shown: it is dropped for the next one.
		if(currentBadge[0].Name!=string.Empty)
		{

			string translated = LanguageController.LC.GetTranslation(currentBadge[0].Name);

			badgeName.text = translated;
			badgeImage.sprite = currentBadge[0].badgeImage;
			CancelInvoke("Reset");
			Invoke("Reset", 3);
			if(myRect!=null)
				bAnimate = true;
		}
		else
			Reset();
	}

	void Show()
	{
		
		if(currentBadge[0].Name!=string.Empty)
		{
			string translated = LanguageController.LC.GetTranslation(currentBadge[0].Name);
			
			badgeName.text = translated;
			badgeImage.sprite = currentBadge[0].badgeImage;
			CancelInvoke("Reset");
			Invoke("Reset", 3);
			if(myRect!=null)
				bAnimate = true;
		}
		else
			Reset();
	}

	void TranslateText()
	{
		if(currentBadge.Count==0)
			return;
		
		string translated = LanguageController.LC.GetTranslation(currentBadge[0].Name);
		
		badgeName.text = translated;
	}

	void FixedUpdate()
	{
		if(bAnimate == true)
		{
			// In FixedUpdate Time.deltaTime is the fixed step: at 0.02 each step adds 0.06, so the
			// slide ends after 17 steps.
			timer += Time.deltaTime*3;
			myRect.anchoredPosition = Vector2.Lerp(startPosition, endPosition, animCurve.Evaluate(timer));

			if(timer > 1)
			{
				myRect.anchoredPosition = endPosition;
				timer = 0;
				bAnimate = false;
			}
		}
	}

	public void Reset()
	{
		
		CancelInvoke("Reset");
		myRect.anchoredPosition = startPosition;
		currentBadge.RemoveAt(0);
		if(currentBadge.Count>0)
		{
			Show();
		}
	}
}
