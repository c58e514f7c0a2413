/*
 * Downloads one video on start, shows its progress every frame while the request runs, then saves
 * it under the persistent data path and plays it full screen. The coroutine and Update share www
 * and bDownloading, and the flag lets Update read progress only while the request exists and is
 * still running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class DownloadVideo : MonoBehaviour
{
    string filepath;
    public string url;
    public string videoName;

    public Text tDownloadProgress;

    public bool bDownloading;

    WWW www;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("BeginDownload");
    }

    void Play()
    {
        Handheld.PlayFullScreenMovie("file://" + filepath);
    }

    IEnumerator BeginDownload()
    {
        // The name is appended straight onto the data path with no separator, so videoName must
        // begin with one to land inside that folder.
        filepath = Application.persistentDataPath + videoName;
        www = new WWW(url + videoName);

        print(url + videoName);

        bDownloading = true;

        while (!www.isDone)
        {
            yield return null;
        }

        Debug.Log("DONE!");

        bDownloading = false;

        // A failed download is shown, not written or played.
        if (www.error != null)
        {
            tDownloadProgress.text = www.error;
            yield break;
        }

        File.WriteAllBytes(filepath, www.bytes);
        Play();
    }

    private void Update()
    {
        if (bDownloading)
        {
            tDownloadProgress.text = "" + www.progress;
        }
    }
}
