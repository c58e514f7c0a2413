/*
 * Lists the videos from VideoManager.VM on a paged spawner each time the object is enabled,
 * clearing the previous items and page icons first. Page changes load more items through a handler
 * that is added once in Start and never removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplayVideos : MonoBehaviour
{
    public Text tPackTypeName;
    public SpawnVideo SV;
    public PageView PV;
    public PageScroll PS;

    IList<Video> videoList = new List<Video>();

    private void OnEnable()
    {
        if (VideoManager.VM == null) { return; }

        ClearPackList();

        videoList = VideoManager.VM.GetVideos();
        SV.StartSpawn(videoList);
        PV.StartView((int)SV.pages);
    }

    void Start()
    {
        PS.dOnChangePage += LoadMore;
    }
    void LoadMore(int page)
    {
        SV.LoadMore();
    }

    void ClearPackList()
    {
        if (SV != null) { SV.ClearSpawnedObejcts(); }
        if (PV != null) { PV.ClearIcons(); }
        videoList.Clear();
    }

}
