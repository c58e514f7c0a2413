using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Used on a GameObject to destroy its placeholder MeshRenderer and MeshFilter.
    /// </summary>
    public class TurnOffBehaviour : TurnOffAbstractBehaviour
    {
        #region UNTIY_EXTENSIONS
        void Awake()
        {
            // Placeholders stay visible when Vuforia is disabled.
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                MeshRenderer renderer = GetComponent<MeshRenderer>();
                // The components are destroyed rather than disabled, so they cannot be switched
                // back on.
                Destroy(renderer);

                MeshFilter filter = GetComponent<MeshFilter>();
                Destroy(filter);
            }
        }
        #endregion
    }
}
