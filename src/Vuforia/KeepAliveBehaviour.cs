using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// [Only available for Android and iOS apps]
    /// This behaviour is to be used on an empty game object in a scene
    /// to keep vuforia alive when the app is paused/resumed. This means
    /// that the target is not lost when the app is paused/resumed and the
    /// camera continues to run.
    /// </summary>
    [RequireComponent(typeof(VuforiaBehaviour))]
    public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
    {
        
    }

}
