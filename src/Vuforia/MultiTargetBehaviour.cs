using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements the MultiTarget concept.
    /// </summary>
    /// <remarks>
    /// As the name implies, a MultiTarget is an arrangement of Image
    /// Targets in a known geometric position. 
    /// This script may be attached to a GameObject in order to receive
    /// the callbacks as defined by the public interface.
    /// </remarks>
    /// \ingroup Unity
    public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
    {
       
    }
}
