using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Used on a word GameObject to destroy its placeholder MeshRenderer and its "Text" child.
    /// </summary>
    public class TurnOffWordBehaviour : MonoBehaviour
    {
        #region UNTIY_EXTENSIONS
        void Awake()
        {
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                MeshRenderer renderer = GetComponent<MeshRenderer>();
                Destroy(renderer);

                // FindChild matches only a direct child named exactly "Text". If that child is
                // missing, it is skipped, while the renderer is still destroyed.
                Transform textChild = transform.FindChild("Text");
                if (textChild != null)
                {
                    Destroy(textChild.gameObject);
                }
            }
        }
        #endregion
    }
}
