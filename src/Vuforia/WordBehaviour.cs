using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour associated with a word
    /// </summary>
    /// <remarks>
    /// All of the information associated with a Vuforia Word can be found
    /// in this class.
    /// 
    /// This script may be attached to a GameObject in order to receive
    /// the callbacks as defined by the public interface.
    /// </remarks>
    /// \ingroup Unity
    public class WordBehaviour : WordAbstractBehaviour
    {
        
    }

}
