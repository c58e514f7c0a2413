/*
 * Empty obsolete-flagged subclass; a rectangular VuMark gives the same function instead.
 */
using UnityEngine;
using System;

namespace Vuforia
{
    [Obsolete("This class is deprecated. The same functionality is provided by using a rectangular VuMark.")]
    public class MarkerBehaviour : MarkerAbstractBehaviour
    {
    }

}
