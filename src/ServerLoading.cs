/*
 * Keeps the first instance as SL and shows or hides the goState loading object on request.
 */
using UnityEngine;

public class ServerLoading : MonoBehaviour
{

	public static ServerLoading SL;

	public Windows states;

	public GameObject goState;

	void Awake()
	{
		if (SL == null) {
			SL = this;
		}
	}

	public void ShowLoading()
	{
		print ("ShowLoading!!!");
		goState.SetActive (true);
	}

	public void HideLoading()
	{
		goState.SetActive (false);
	}

}
