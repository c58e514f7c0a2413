/*
 * Shows a UI object while MenuStates is in one of myStates and hides it otherwise, firing dOnShow
 * or dOnHide and then dOnCheckAfter on each check. Start caches the animation curve and the
 * RectTransform's starting position as the on position, subscribes to state changes and checks
 * once. Show and Hide return early when already in the target state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ShowUI : MonoBehaviour
{

	public MenuState[] myStates;

	public IList<MenuState> myState = new List<MenuState>();

	public delegate void DOnChangeState ();

	public DOnChangeState dOnShow, dOnHide, dOnCheckAfter;

	public UIState currentState; // set this if you dont want a UI to show up to begin with

	Vector2 onPosition;

	public Vector2 offPosition;
	RectTransform myRect; 

	float timer = 0;
	AnimationCurve animCurve;

	public bool showImmediately;
	public bool hideImmediately;

	bool bAnimate;

	// Use this for initialization
	void Start ()
	{
		animCurve = UIMoveCurve.UIMC.animCurve;

		if (GetComponent<RectTransform> () != null) {
			myRect = GetComponent<RectTransform> ();
			onPosition = myRect.anchoredPosition;
		}

		myState = myStates;

		MenuStates.MS.dOnChangeState += CheckShow;
		CheckShow (MenuStates.MS.currentState);

		// Needed for objects starting Off whose state does not match: Hide returns early when
		// already Off, so it would never deactivate them.
		if (currentState == UIState.Off) {
			gameObject.SetActive (false);
		}

	}

	void CheckShow (MenuState state)
	{

		if (myState.Contains (state)) {
			Show ();
		} else {
			Hide ();
		}

		if (dOnCheckAfter != null) {
			dOnCheckAfter ();
		}
	}

	public void Show ()
	{
		if (currentState == UIState.On) {
			return;
		}

		gameObject.SetActive (true);
		currentState = UIState.On;
		gameObject.SetActive (true);

		Waiting ();
		if (dOnShow != null) {
			dOnShow ();
		}
	}

	public void Hide ()
	{
		if (currentState == UIState.Off) {
			return;
		}


		currentState = UIState.Off;

		gameObject.SetActive (false);

		Waiting ();
		if (dOnHide != null) {
			dOnHide ();
		}

	}

	void Waiting ()
	{
		timer = 0;
		bAnimate = false;
	}

	/// <summary>
	/// While bAnimate is set, timer grows by 2.5 per second, so a slide along the curve takes about
	/// 0.4 s. At the end it snaps into place, and a hide also deactivates the object.
	/// </summary>
	void FixedUpdate ()
	{
		

		if (bAnimate) {
			switch (currentState) {
			
			case UIState.On:

				timer += Time.deltaTime * 2.5f;
				myRect.anchoredPosition = Vector2.Lerp (offPosition, onPosition, animCurve.Evaluate (timer));


				if (timer > 1f)
				{
					myRect.anchoredPosition = onPosition;
					Waiting ();
				}

				break;

			case UIState.Off:

				timer += Time.deltaTime * 2.5f;
				myRect.anchoredPosition = Vector2.Lerp (onPosition, offPosition, animCurve.Evaluate (timer));
				
				if (timer > 1f)
				{
				
					myRect.anchoredPosition = offPosition;
					gameObject.SetActive (false);
					Waiting ();
				}
				break;
			}

		
		}

	}
}
