/*
 * Plays sounds by spawning a goSound copy that runs PlaySound, with optional per-name caps: names
 * listed in limit play only while their inscene count is below limit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SoundLimit
{
	public string name;
	public int limit;
	public int inscene;
}

public class SoundController : MonoBehaviour
{
	public static SoundController SC;
	public GameObject goSound;

	public List<SoundLimit> limit = new List<SoundLimit> ();
	
	void Awake()
	{
		SC = this;
	}
	
	public void Play(string soundname)
	{
		if (Limit (soundname)) {
			if (PassedLimitCheck (soundname) == false) {
				return;
			}
		}

		GameObject go = Instantiate(goSound, transform.position, goSound.transform.rotation) as GameObject;
		go.GetComponent<PlaySound>().Play(soundname);
	}

	public void PlayOptions(string soundname, float fVolume, float fPitch)
	{
		if (Limit (soundname)) {
			if (PassedLimitCheck (soundname) == false) {
				return;
			}
		}

		GameObject go = Instantiate(goSound, transform.position, goSound.transform.rotation) as GameObject;
		go.GetComponent<PlaySound>().PlayOptions(soundname, fVolume, fPitch);
	}


	bool Limit (string soundname)
	{
		foreach (SoundLimit SL in limit) {
			if (SL.name == soundname) {
				return true;
			} 

		}

		return false;
	}

	/// <summary>
	/// Counts a play by raising inscene; with limit 2, a third play before any RemoveFromScene
	/// returns false and nothing spawns. Play skips this check for names absent from the list.
	/// </summary>
	bool PassedLimitCheck (string soundname)
	{
		
		foreach (SoundLimit SL in limit) {
			
			if (SL.name == soundname) {
				
				if (SL.inscene < SL.limit) {
					
					SL.inscene += 1;
					return true;

				}

			}
		}
		
		return false;
	}

	public void RemoveFromScene (string soundname)
	{
		// Lowers inscene on the first entry with that name; unknown names change nothing.
		foreach (SoundLimit SL in limit) {
			if (SL.name == soundname) {
				
				SL.inscene += -1;
				return;
			}
		}

	}
}
