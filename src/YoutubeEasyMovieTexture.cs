/*
 * Holds a YouTube video id or URL and calls LoadYoutubeInTexture once from Start.
 */
using UnityEngine;



public class YoutubeEasyMovieTexture: MonoBehaviour
{

	public string youtubeVideoIdOrUrl;



	private void Start()
    {

		LoadYoutubeInTexture();


	}



	public void LoadYoutubeInTexture()
	{

	}

}
