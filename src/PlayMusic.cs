/*
 * Plays one music clip at a time from Resources/Music through a single AudioSource, reachable
 * through the static PM that the latest Awake sets.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {

	public static PlayMusic PM;

	public AudioSource AS;
	string sMusicname;


	void Awake () {
		PM = this;
	}
	
	void Start () {
	
	}

	public void Play(string musicname)
	{
		print ("Play = " + musicname);

		sMusicname = musicname;
		AudioClip clipMusic = Resources.Load("Music/" + musicname) as AudioClip;

		AS.clip = clipMusic;
		AS.Play();
	}

	public void Pause()
	{
		print ("Pause = " + sMusicname);
		AS.Pause ();
	}

	public void Resume()
	{
		print ("Resume = " + sMusicname);

		if (AS.isPlaying == false) {
			AS.Play ();
		}
	}

	public void Stop()
	{
		print ("Stop = " + sMusicname);
		AS.Stop ();
		// Clearing the clip means a later Resume has nothing to play until Play is called again.
		AS.clip = null;
	}
}
