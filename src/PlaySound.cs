/*
 * A one-shot sound object: it loads a clip from Resources/Sound and plays it. Once the source
 * stops, it passes the sound's name to SoundController and destroys itself.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public AudioSource AS;

	public float fDieTime;

	string sSoundName;

	public void Play(string soundname)
	{
		print ("Play Sound + " + soundname);

		sSoundName = soundname;
		AudioClip clipSound = Resources.Load("Sound/" + soundname) as AudioClip;

		AS.clip = clipSound;
		AS.Play();
	}

	public void PlayOptions(string soundname, float fVolume, float fPitch)
	{
		print ("PlayOptions + " + soundname);

		sSoundName = soundname;
		AudioClip clipSound = Resources.Load("Sound/" + soundname) as AudioClip;

		AS.clip = clipSound;
		AS.volume = fVolume;
		AS.pitch = fPitch;
		AS.Play();
	}

	void Update () {
		// Play must run before the first Update, or the idle source makes the object remove itself
		// at once.
		if(AS.isPlaying == false)
		{
			Die ();
		}
	}

	void Die()
	{
		SoundController.SC.RemoveFromScene (sSoundName);
		Destroy (gameObject);
	}
}
