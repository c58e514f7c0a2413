/*
 * One spawned video tile. Initialize shows the video's thumbnail on this object's Image. PlayVideo
 * resolves the URL for the current language through VideoManager, plays it, and runs badge checks
 * for "Trailer" and the video's own badge name. Die destroys the tile unless bDead is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoObject : MonoBehaviour
{
    public Video myVideo;
    public bool bDead;

    public Text tName;

    public void Initialize()
    {
        GetComponent<Image>().sprite = myVideo.Thumbnail;
    }

    public void PlayVideo()
    {
        print("video button = " + myVideo.url);
        var url = VideoManager.VM.GetTranslatedUrl(myVideo.url);
        YoutubeVideo_Old.Instance.PlayVideo(url);

        BadgeManager.BM.BadgeWatchVideoCheck("Trailer");
        BadgeManager.BM.BadgeWatchVideoCheck(myVideo.badgeName);
    }

    void Die()
    {
        if (bDead)
        {
            return;
        }

        Destroy(gameObject);
    }
}
