/*
 * Tints this button's Image to 25% alpha white while MenuStates is in myState and plain white
 * otherwise, checking once in Start and again on every state change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedButton : MonoBehaviour
{
	public MenuState myState;
	public Sprite sSelectedImage;
	public Sprite sDeselectedImage;

	void Start()
	{
		MenuStates.MS.dOnChangeState += CheckState;
		CheckState (MenuStates.MS.currentState);		
	}

	void CheckState(MenuState state)
	{
		if (myState == state) {
			Select ();
		} else {
			Deselect ();
		}
	}

	void Select ()
	{
		Image buttonImage = GetComponent<Image> ();
		buttonImage.color = new Color (1f, 1f, 1f, 0.25f);
	}

	void Deselect ()
	{
		Image buttonImage = GetComponent<Image> ();
		buttonImage.color = Color.white;
	}

}
