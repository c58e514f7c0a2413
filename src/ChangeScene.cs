/*
 * GoToScene loads sceneName half a second later and turns on the optional loading screen just
 * before the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeScene : MonoBehaviour 
{
	public string sceneName;
	public GameObject loadingScreen;
	
	public void GoToScene()
	{
		Invoke("OpenScene", .5f);
	}

	void OpenScene()
	{
		if(loadingScreen!=null)
			loadingScreen.SetActive(true);
		
		Application.LoadLevel(sceneName);
	}
}
