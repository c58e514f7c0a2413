using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This class is part of the Vuforia API and it provides access to the Vuforia Video Background Shader and Camera underlay 
    /// texture objects.
    /// </summary>
    public class VideoBackgroundManager : VideoBackgroundManagerAbstractBehaviour
    {
        #region UNITY_EXTENSIONS
        private static VideoBackgroundManager mInstance = null;
        
        /// <summary>
        /// Allows singleton pattern access, application wide on this class
        /// </summary>
        public static VideoBackgroundManager Instance
        {
            get
            {
                // Found lazily and cached. A destroyed instance compares equal to null in Unity,
                // so the scene is searched again. Returns null when none exists.
                if (mInstance == null)
                {
                    mInstance = FindObjectOfType<VideoBackgroundManager>();
                }
                return mInstance;
            }
        }
        #endregion
    }
}
