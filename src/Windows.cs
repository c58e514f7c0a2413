using UnityEngine;

/// <summary>
/// Each direct child is one window; opening one by name hides the others.
/// </summary>
public class Windows : MonoBehaviour
{
	public void OpenWindow(string windowName)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject goWindow = transform.GetChild(i).gameObject;
			goWindow.SetActive(goWindow.name == windowName);
		}
	}
}
