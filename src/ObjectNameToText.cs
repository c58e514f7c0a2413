/*
 * Copies go's name into the Text on this object each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ObjectNameToText : MonoBehaviour 
{
	public GameObject go;
	private Text text;

	void OnEnable()
	{
		text = GetComponent<Text>();

		text.text = go.name;
	}
}
