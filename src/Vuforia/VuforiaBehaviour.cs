using UnityEngine;
using Vuforia;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements the VuforiaBehaviour concept.
    /// </summary>
    /// <remarks>
    /// It selects the Unity player implementation for the current platform before
    /// the base behaviour starts up.
    /// </remarks>
    /// \ingroup Unity
    public class VuforiaBehaviour : VuforiaAbstractBehaviour
    {
        #region UNTIY_EXTENSIONS
        private static VuforiaBehaviour mVuforiaBehaviour = null;

        /// <summary>
        /// Instance, ensures singleton pattern
        /// </summary>
        public static VuforiaBehaviour Instance
        {
            get
            {
                if (mVuforiaBehaviour == null)
                {
                    // Cached after the first scene search; null when no instance exists.
                    mVuforiaBehaviour = FindObjectOfType<VuforiaBehaviour>();
                }

                return mVuforiaBehaviour;
            }
        }

        protected override void Awake()
        {
            // NullUnityPlayer stays in place when no branch below matches.
            IUnityPlayer unityPlayer = new NullUnityPlayer();
            // The first match wins: Android and iOS are checked before play mode and WSA.
            if (Application.platform == RuntimePlatform.Android)
            {
                unityPlayer = new AndroidUnityPlayer();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                unityPlayer = new IOSUnityPlayer();
            }
            else if (VuforiaRuntimeUtilities.IsPlayMode())
            {
                unityPlayer = new PlayModeUnityPlayer();
            }
            else if (VuforiaRuntimeUtilities.IsWSARuntime())
            {
                unityPlayer = new WSAUnityPlayer();
            }

            // The player is set before base.Awake, so the base startup sees the platform choice.
            SetUnityPlayerImplementation(unityPlayer);
            // Added before base.Awake, so the starter component already exists when the base
            // startup runs.
            gameObject.AddComponent<ComponentFactoryStarterBehaviour>();
            base.Awake();
        }
        #endregion // UNTIY_EXTENSIONS
    }
}
