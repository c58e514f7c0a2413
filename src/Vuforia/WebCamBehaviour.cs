using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A prefab used to initialize webcam video capture on platforms
    /// that do not integrate in a native way with Vuforia.
    /// </summary>
    /// <remarks>
    /// When this prefab is initialized, Unity's WebCamTexture object will
    /// be used to capture the videobackground. This object is platform specific.
    /// 
    /// This behaviour is a singleton object.
    /// </remarks>
    public class WebCamBehaviour : WebCamAbstractBehaviour
    {
    }
}
