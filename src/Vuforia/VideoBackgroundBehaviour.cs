using UnityEngine;

namespace Vuforia
{
    /// <remarks> This behaviour can only be assigned to a Camera as it makes no sense without said component
    /// attached to the gameobject</remarks>
    [RequireComponent(typeof(Camera))]
    public class VideoBackgroundBehaviour : VideoBackgroundAbstractBehaviour
    {
    }
}
