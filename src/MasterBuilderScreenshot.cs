/*
 * Captures the screen to a PNG and, one second later, has Share check through Invoke that the file
 * exists under the persistent data path, logging an error if it does not. The delay gives the
 * capture time to write the file. filePath keeps a file-URL form of the same path, and
 * OnApplicationFocus only logs.
 */
using System.IO;
using UnityEngine;

public class MasterBuilderScreenshot : MonoBehaviour
{
    public string filePath;
    public string ShareMessage = "Check out this picture!";

    void OnApplicationFocus(bool focus)
    {
        print("Screenshot OnApplicationFocus = " + focus);
        if (MenuStates.MS.currentState != MenuState.LegoSelfie) { return; }
    }

    public void TakeScreenshot()
    {
        print("TakeScreenshot");

        filePath = "File://" + Application.persistentDataPath + "/MasterBuilder.png";
        Application.CaptureScreenshot("MasterBuilder.png");

        Invoke("Share", 1);
    }

    public void Share()
    {
        print("Share Screenshot");
        string destination = Application.persistentDataPath + "/MasterBuilder.png";

        if (!File.Exists(destination))
        {
            Debug.LogError("there is no screenshot avaialable at path: " + destination);
            return;
        }
    }
}
