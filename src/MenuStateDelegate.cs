/*
 * Fires dOnShow when the current menu state is one of myStates and dOnHide otherwise, checking
 * once at Start and again on each dOnChangeState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuStateDelegate : MonoBehaviour 
{
	public delegate void DOnMenuState ();
	public DOnMenuState dOnShow;
	public DOnMenuState dOnHide;

	public MenuState[] myStates;
	public IList<MenuState> myState = new List<MenuState>();

	void Start () 
	{
		// The array is assigned as the list itself, which works because arrays implement IList.
		myState = myStates;

		if(MenuStates.MS != null)
		{
			MenuStates.MS.dOnChangeState += CheckShow;
			CheckShow(MenuStates.MS.currentState);
		}
	}

	void OnDestroy ()
	{
		if(MenuStates.MS != null)
		{
			MenuStates.MS.dOnChangeState -= CheckShow;
		}
	}

	void CheckShow (MenuState state)
	{
		if(myState.Contains(state))
		{
			if(dOnShow != null)
			{
				dOnShow();
			}
		}
		else
		{
			if(dOnHide != null)
			{
				dOnHide();
			}
		}
	}
}
