/*
 * Slides this image between its starting position and offPos by the swipe fraction, then eases it
 * back after release. If bUseGroup is false, it subscribes to UISwipe itself. Otherwise
 * UIGroupImageMove calls Drag, DragBegin and DragEnd(index) on it.
 */
using UnityEngine;

public class UIImageMove : MonoBehaviour
{

    RectTransform myRect;

    Vector2 onPos;
    public Vector2 offPos;

    public float returnSpeed;

    float fTimer;
    public bool bOff;

    public bool bUseGroup;

    public AnimationCurve animCurve;

    // Use this for initialization
    void Start()
    {
        myRect = GetComponent<RectTransform>();
        onPos = myRect.anchoredPosition;

        if (!bUseGroup)
        {
            UISwipe.UIS.dOnDrag += Drag;
            UISwipe.UIS.dOnDragBegin += DragBegin;
            UISwipe.UIS.dOnDragEnd += DragEnd;
        }
    }

    public void DragBegin()
    {
        bOff = false;
    }

    public void DragEnd()
    {
        bOff = true;
        fTimer = 0;
    }

    public void DragEnd(int index)
    {
        // The staggered return: index 4 starts after 0.1 seconds.
        Invoke("TurnOff", index * 0.025f);
    }

    /// <summary>
    /// Reached only through the Invoke by name above.
    /// </summary>
    void TurnOff()
    {
        bOff = true;
        fTimer = 0;
    }

    public void Drag(float dragDist, DirectionType dir)
    {
        myRect.anchoredPosition = Vector2.Lerp(onPos, offPos, animCurve.Evaluate(dragDist));
    }

    void FixedUpdate()
    {
        if (bOff)
        {
            fTimer += Time.deltaTime * returnSpeed;
            // Blending from the current position each step makes the easing compound; the check
            // below snaps to the exact end.
            myRect.anchoredPosition = Vector2.Lerp(myRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));

            if (fTimer >= 1)
            {
                myRect.anchoredPosition = onPos;
                bOff = false;
            }
        }
    }
}
