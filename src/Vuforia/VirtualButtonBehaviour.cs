using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements the VirtualButton concept.
    /// </summary>
    /// <remarks>
    /// As the name implies, a VirtualButton is a region of an ImageTarget that detects
    /// an occlusion. The area of an ImageTarget is used to create a known number of
    /// virtual buttons in known sizes and locations.
    /// 
    ///This script may be attached to a GameObject in order to receive
    /// the callbacks as defined by the public interface.
    /// </remarks>
    /// \ingroup Unity
    public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
    {
       
    }
}
