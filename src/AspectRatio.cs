using UnityEngine;

/// <summary>
/// Passes the main camera's width/height ratio to listeners each time the object is enabled.
/// </summary>
public class AspectRatio : MonoBehaviour {
    public FloatEvent aspectRatio;
    void OnEnable()
    {
        //used for scaling down text on UIs
        aspectRatio.Invoke(Camera.main.aspect);
    }
}
