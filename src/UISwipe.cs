/*
 * Turns horizontal drags on this UI element into swipe events. A drag raises dOnDrag with the
 * direction and the distance as a fraction of pageTurnDist, capped at 1. On release past
 * pageTurnDist it raises dOnPageTurn and steps PackNavigation one pack. In every case it then
 * raises dOnDragEnd.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class UISwipe : UIBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{
    public DirectionType currentDirection;

    public static UISwipe UIS;

    public delegate void DOnDrag();
    public DOnDrag dOnDragBegin;
    public DOnDrag dOnDragEnd;

    public delegate void DOnPageTurn(DirectionType dir);
    public DOnPageTurn dOnPageTurn;

    public delegate void DOnDragPage(float percent, DirectionType dir);
    public DOnDragPage dOnDrag;

    public float dragDist;
    public float pageTurnDist;

    float dragStartX;

    protected override void Awake()
    {
        base.Awake();
        UIS = this;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragDist = 0;
        dragStartX = eventData.position.x;

        if(dOnDragBegin != null)
        {
            dOnDragBegin();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // If the pointer is exactly at the start x, the previous direction is kept.
        if (eventData.position.x > dragStartX)
        {
            currentDirection = DirectionType.Right;
        }
        if (eventData.position.x < dragStartX)
        {
            currentDirection = DirectionType.Left;
        }

        dragDist = Mathf.Abs(eventData.position.x - dragStartX);

        // With pageTurnDist 200, a 150 drag gives 0.75 and a 300 drag gives 1.
        float tempPerc = dragDist / pageTurnDist;
        
        if(tempPerc >= 1)
        {
            tempPerc = 1;
        }


        if (dOnDrag != null)
        {
            dOnDrag(tempPerc, currentDirection);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The raw distance is compared, not the capped fraction, and it must be strictly greater
        // than pageTurnDist.
        if (dragDist > pageTurnDist)
        {
            if (dOnPageTurn != null)
            {
                dOnPageTurn(currentDirection);
            }

			int temp = 0;

			// A left swipe moves forward one pack (+1) and a right swipe moves back one (-1).
			switch(currentDirection)
			{
				case DirectionType.Left:
					temp = 1;
					break;
	            case DirectionType.Right:
					temp = -1;
					break;
			}

			PackNavigation.PN.SetCurrentPackByArrows(temp);
        }

        if (dOnDragEnd != null)
        {
            dOnDragEnd();
        }
    }
}
