/*
 * Empty subclass; all of its behaviour comes from TextRecoAbstractBehaviour.
 */
using UnityEngine;
using Vuforia;

namespace Vuforia
{
    public class TextRecoBehaviour : TextRecoAbstractBehaviour
    {

    }
}
