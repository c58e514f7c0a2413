/*
 * Holds a shared AnimationCurve, reachable through the static UIMC set in Awake.
 */
using UnityEngine;

public class UIMoveCurve : MonoBehaviour
{

    public static UIMoveCurve UIMC;
    public AnimationCurve animCurve;

    // Use this for initialization
    void Awake()
    {
        UIMC = this;
    }
}
