/*
 * Drives a set of UIImageMove images from one swipe so they move in a staggered wave. Each image
 * receives the drag fraction plus an offset based on its index. On release, each image starts
 * returning after a delay based on its index, and the order depends on the last drag direction.
 */
using UnityEngine;

public class UIGroupImageMove : MonoBehaviour
{
    public UIImageMove[] myUIImages;
    public float myPerc;

    public DirectionType currentDirection;

    // Use this for initialization
    void Start()
    {
        // The offset step between images: four images give 0.25.
        myPerc = 1f / myUIImages.Length;
        UISwipe.UIS.dOnDrag += Drag;
        UISwipe.UIS.dOnDragBegin += DragBegin;
        UISwipe.UIS.dOnDragEnd += DragEnd;
    }

    void DragBegin()
    {
        for (int i = 0; i < myUIImages.Length; i++)
        {
            myUIImages[i].DragBegin();
        }
    }

    void DragEnd()
    {
        for (int i = 0; i < myUIImages.Length; i++)
        {
            switch (currentDirection)
            {
                case DirectionType.Right:
                    // For a right swipe, image 0 waits longest (N × 0.025 s) and the last image
                    // waits 0.025 s. For a left swipe, the order is reversed.
                    myUIImages[i].DragEnd(myUIImages.Length - i);
                    break;
                case DirectionType.Left:
                    myUIImages[i].DragEnd(i);
                    break;
            }
        }
    }

    void Drag(float dragDist, DirectionType dir)
    {
        currentDirection = dir;

        for (int i = 0; i < myUIImages.Length; i++)
        {
            switch (dir)
            {
                case DirectionType.Right:
                    // For a right swipe, image i gets dragDist + 0.25 × i with four images, so
                    // later images run ahead of earlier ones.
                    myUIImages[i].Drag(dragDist + (myPerc * i), dir);
                    break;
                case DirectionType.Left:
                    myUIImages[i].Drag(dragDist + (myPerc * (myUIImages.Length - i)), dir);
                    break;
            }
        }
    }

}
