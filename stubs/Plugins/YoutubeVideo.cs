// Stand-in for the YoutubeVideo plug-in: RequestVideo turns a video id into a playable URL.
using System;
using UnityEngine;

public class YoutubeVideo
{
	static YoutubeVideo instance;

	public static YoutubeVideo Instance
	{
		get
		{
			if (instance == null)
				instance = new YoutubeVideo();
			return instance;
		}
	}

	// A URL is returned as given; a bare id becomes its watch page.
	public string RequestVideo(string urlOrId, int quality)
	{
		string input = urlOrId ?? string.Empty;
		string url = input.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || input.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
			? input
			: "https://www.youtube.com/watch?v=" + input;
		StandIn.Record("youtube: request " + input + " at " + quality + "p -> " + url);
		return url;
	}
}
