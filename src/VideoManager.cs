/*
 * Holds the video list and switches between the full-screen video view and the background UI.
 * GetVideos hands out a new List<Video> of the entries. GetTranslatedUrl maps a video's base URL
 * to its variant for the current language and location.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class VideoManager : MonoBehaviour
{
    public static VideoManager VM;

    public GameObject goFullScreenVideo;
    public GameObject goUIBackground;

    public string link;
    


    public Video[] videos;


    // Use this for initialization
    void Awake()
    {
        VM = this;
    }

    public IList<Video> GetVideos()
    {
        // A new list's runtime type is List<Video>, so it passes SpawnVideo's exact type check.
        IList<Video> _tempList = new List<Video>();

        foreach (Video temp in videos)
        {
            _tempList.Add(temp);
        }

        return _tempList;
    }

    public void PlayCurrentPackVideo()
    {
    }

    public void PlayVideo(string name)
    {
        goFullScreenVideo.SetActive(true);
        goUIBackground.SetActive(false);

        // For example, the name "intro" gives link + "intro.mp4".
        string tempURL = link + name + ".mp4";

        print("PlayVideo = " + tempURL);
    }

    public void StopVideo()
    {
        goFullScreenVideo.SetActive(false);
        goUIBackground.SetActive(true);
    }

    public string GetTranslatedUrl(string url)
    {
        string translatedUrl = string.Empty;
        // Every entry is scanned, so the last match wins. If nothing matches, the empty string is
        // returned.
        for (int i = 0; i < videos.Length; i++)
        {
            if (videos[i].url == url)
            {
                // English picks the UK or standard URL by location. Spanish and Dutch use the
                // English URL. Any other language leaves the result empty.
                switch (LanguageController.LC.currentLanguage)
                {
                    case Language.English:
                        var bInUk = LocationManager.bInUk;
                        if (!bInUk)
                        {
                            translatedUrl = videos[i].url_English;
                        }
                        else if (bInUk)
                        {
                            translatedUrl = videos[i].url_UK;
                        }
                        break;
                    case Language.Spanish:
                        translatedUrl = videos[i].url_English;
                        break;
                    case Language.Danish:
                        translatedUrl = videos[i].url_Danish;
                        break;
                    case Language.French:
                        translatedUrl = videos[i].url_French;
                        break;
                    case Language.German:
                        translatedUrl = videos[i].url_German;
                        break;
                    case Language.Dutch:
                        translatedUrl = videos[i].url_English;
                        break;
                    default:
                        break;
                }
            }
        }
        return translatedUrl;
    }
}
