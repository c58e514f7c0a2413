/*
 * Tracks a set of images the player must scan, each tied to a button. ShowImageViewer selects an
 * unscanned entry and previews its target, and Scan marks every entry whose name matches as
 * scanned and swaps its sprite. CompletedCheck shows the completed panel once all entries are
 * scanned. SAB exposes the last awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BuildButton
{
    public string scanImageName;
    public bool bScanned;
    public Image button;
    public Sprite imageToLookFor;
}

public class ScanAndBuild : MonoBehaviour
{
    public static ScanAndBuild SAB;
    public GameObject goImageViewer;
    public GameObject goCompleted;
    public bool bCompleted;
    public Image imageToScan;
    public Sprite unScannedImage;
    public Sprite scannedImage;
    public int currentButtonSelected;

    public BuildButton[] buttons;

    private void Awake()
    {
        SAB = this;
    }

    public void ShowImageViewer(int index)
    {
        // Taps on an entry that is already scanned are ignored, so currentButtonSelected stays on
        // the last unscanned entry shown.
        if (buttons[index].bScanned) { return; }

        currentButtonSelected = index;
        goImageViewer.SetActive(true);
        imageToScan.sprite = buttons[index].imageToLookFor;
    }

    public void CloseImageViewer()
    {
        goImageViewer.SetActive(false);
    }

    public void DebugScan()
    {
        Scan(buttons[currentButtonSelected].scanImageName);
    }

    public void Scan(string name)
    {
        CloseImageViewer();
        // The placeholder is replaced only by a match, so an unknown name changes nothing but
        // still closes the viewer and reruns the check.
        BuildButton buildButtonFound = new BuildButton();
        
        for (int i = 0; i < buttons.Length; i++)
        {
            if (name == buttons[i].scanImageName)
            {
                buildButtonFound = buttons[i];
                buildButtonFound.bScanned = true;
                buildButtonFound.button.sprite = scannedImage;
            }
        }

        CompletedCheck();
    }

    public void CompletedCheck()
    {
        // An empty buttons array passes straight through the loop and shows the completed panel.
        for (int i = 0; i < buttons.Length; i++)
        {
            if (!buttons[i].bScanned)
            {
                return;
            }
        }

        goCompleted.SetActive(true);
    }

}
