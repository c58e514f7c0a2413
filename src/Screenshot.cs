/*
 * Takes a selfie. It hides the scene's overlay objects and captures the screen, and a second later
 * loads the saved file as a sprite into the photo view while restoring the overlays and turning
 * the camera feed off. Delete returns to the take-photo window, restores the camera and resets the
 * photo to a white sprite. Regaining focus in the selfie state runs Delete, so returning to the
 * app discards the shown photo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Screenshot : MonoBehaviour
{
    public string filePath;
    public Image showPhoto;
    public Windows window;
    public Sprite spWhiteImage;
    public string ShareMessage = "Check out this picture!";

    void OnApplicationFocus(bool focus)
    {
        print("Screenshot OnApplicationFocus = " + focus);
        if (MenuStates.MS.currentState != MenuState.LegoSelfie) { return; }

        if (focus) { Delete(); }
    }

    public void TakeScreenshot()
    {
        print("TakeScreenshot");
        Selfie.S.HideObjects();

        filePath = "File://" + Application.persistentDataPath + "/Selfie.png";
        Application.CaptureScreenshot("Selfie.png");

        // The delay gives the capture time to write the file before it is read back.
        Invoke("StartLoad", 1);
    }

    public void StartLoad()
    {
        print("StartLoad");
        StartCoroutine(LoadImage());
        // The window opens without waiting for the coroutine, so the photo appears only once the
        // load finishes.
        window.OpenWindow("Show Photo");
        Selfie.S.ShowObjects();
        CameraTexture.CT.Off();
    }

    IEnumerator LoadImage()
    {
        print("LoadImage");

        WWW www = new WWW("File://" + Application.persistentDataPath + "/Selfie.png");

        yield return www;

        Texture2D tex = www.texture;
        // The sprite covers the whole texture and has a centred pivot.
        Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

        showPhoto.sprite = sp;
    }
    public void Delete()
    {
        window.OpenWindow("Take Photo");
        Selfie.S.ShowObjects();
        CameraTexture.CT.On();
        showPhoto.sprite = spWhiteImage;
    }

    public void Share()
    {
        print("Share Screenshot");
        string destination = Application.persistentDataPath + "/Selfie.png";

        if (!File.Exists(destination))
        {
            Debug.LogError("there is no screenshot avaialable at path: " + destination);
            return;
        }
    }
}
