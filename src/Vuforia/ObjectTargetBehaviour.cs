using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements the ObjectTarget concept.
    /// </summary>
    /// <remarks>
    /// This script may be attached to a GameObject in order to receive
    /// the callbacks as defined by the public interface.
    /// </remarks>
    /// \ingroup Unity
    public class ObjectTargetBehaviour : ObjectTargetAbstractBehaviour
    {

    }
}
