/*
 * Plays a YouTube video full screen. PlayVideo records the current menu on LeavingApp and switches
 * to LoadingVideo. A coroutine then waits one second, plays the URL that YoutubeVideo.Instance
 * returns for vID and 720, and schedules Resume, which fires dOnVideoDone. Instance is set only
 * once Start has run.
 */
using System.Collections;

using UnityEngine;



public class YoutubeVideo_Old : MonoBehaviour 
{



	public static YoutubeVideo_Old Instance;



	public delegate void DOnVideoDone();


	public DOnVideoDone dOnVideoDone;

	void Start()

    {

		Instance = this; 
	}	



	public void PlayVideo(string vID)
	{

        print("PlayVideo = " + vID);


        if (MenuStates.MS.currentState == MenuState.Packs)
            LeavingApp.LA.bReturnFromVideo = true;

        // Read before ChangeState so the menu shown before the video is the one remembered.
        LeavingApp.LA.menuToReturnTo = MenuStates.MS.currentState;

        MenuStates.MS.ChangeState(MenuState.LoadingVideo);



		StartCoroutine(StartVideoNow(vID));
	}



	IEnumerator StartVideoNow(string vID)
    { 
        print("StartVideoNow = " + vID);

		yield return new WaitForSeconds(1.0f);


		
		Handheld.PlayFullScreenMovie(YoutubeVideo.Instance.RequestVideo(vID, 720));
		
		Invoke("Resume", 0);
	}

	
	public void Resume()
	{

		if (dOnVideoDone != null)
		{
			dOnVideoDone();
		}

	}

	
}
