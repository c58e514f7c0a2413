/*
 * Shrinks this object as the swipe fraction grows, then grows it back to full size after release.
 * The growth takes 1 / returnSpeed seconds. It subscribes to UISwipe while enabled, so UISwipe.UIS
 * must exist before this object is enabled.
 */
using UnityEngine;

public class UIImageFlip : MonoBehaviour
{

    public float returnSpeed;
    float fTimer;
    public bool bOff;

    void OnEnable()
    {
        UISwipe.UIS.dOnDrag += Drag;
        UISwipe.UIS.dOnDragBegin += DragBegin;
        UISwipe.UIS.dOnDragEnd += DragEnd;
    }

    void OnDisable()
    {
        UISwipe.UIS.dOnDrag -= Drag;
        UISwipe.UIS.dOnDragBegin -= DragBegin;
        UISwipe.UIS.dOnDragEnd -= DragEnd;
    }

    void DragBegin()
    {
        bOff = false;
        fTimer = 0;
    }

    void DragEnd()
    {
        bOff = true;
    }

    void Drag(float dragDist, DirectionType dir)
    {
        // The scale follows the drag fraction directly: 0.5 gives half size.
        transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0), dragDist);
    }

    void FixedUpdate()
    {
        if (bOff)
        {
            fTimer += Time.deltaTime * returnSpeed;
            // The regrowth always starts from zero, whatever the scale was at release.
            transform.localScale = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), fTimer);

            if (fTimer >= 1)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                bOff = false;
            }
        }
    }
}
