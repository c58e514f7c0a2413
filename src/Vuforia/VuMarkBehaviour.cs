using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A VuMarkBehaviour is the concrete instantiation of a VuMark.
    /// </summary>
    /// <remarks>
    /// A VuMark is a VuforiaTarget that provides visual machine-readable data.
    /// VuMarks, when instainitated cease to just be targets or "trackables" but instead become
    /// independent of their templates. They provide an instanceId which can be used to
    /// separate individual tracked VuMarks from each other.
    /// </remarks>
    public class VuMarkBehaviour : VuMarkAbstractBehaviour
    {
    }
}
