using UnityEngine;

/// <summary>
/// Routes links through LeavingApp rather than opening them directly.
/// </summary>
public class OpenLink : MonoBehaviour {
	//Opens a URL
	public void Open(string link){
		LeavingApp.LA.GoToThisURL (link);
	}

}
