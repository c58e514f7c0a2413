/*
 * Plays the movie at url full screen, with full controls and aspect-fit scaling, as soon as the
 * component starts.
 */
using UnityEngine;

public class PlayVidoe : MonoBehaviour {

	public string url;

	void Start()
	{
		Handheld.PlayFullScreenMovie(url, Color.clear, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit);
	}

	void Update () {}
}
