/*
 * Moves and shrinks a character image while the user swipes, then brings it back. It subscribes to
 * UISwipe's drag and page-turn events. During a drag it slides toward the left or right marker and
 * scales down by the drag fraction. After release, FixedUpdate animates it back to its starting
 * spot over 1 / returnSpeed seconds. After a page turn it comes in from the opposite marker
 * instead.
 */
using UnityEngine;

public class UICharacterSwipeMovement : MonoBehaviour
{

    RectTransform myRect;
    public RectTransform leftRect;
    public RectTransform rightRect;

    Vector2 onPos;
    Vector2 offPos;
    public AnimationCurve animCurve;
    public AnimationCurve posCurve;

    public bool bOff;
    bool bTurnPage;

    float fTimer;
    public float returnSpeed;

    public DirectionType currentDirection;

    // Use this for initialization
    void Start()
    {
        myRect = GetComponent<RectTransform>();
        // The resting position is captured once, at Start, and every return animation ends there.
        onPos = myRect.anchoredPosition;
    }

    void OnEnable()
    {
        // Subscription happens only if UISwipe.UIS exists when this object is enabled.
        if (UISwipe.UIS != null)
        {
            UISwipe.UIS.dOnDragBegin += OnBeginDrag;
            UISwipe.UIS.dOnDrag += OnDrag;
            UISwipe.UIS.dOnDragEnd += OnEndDrag;
            UISwipe.UIS.dOnPageTurn += OnPageTurn;
        }
    }

    void OnDisable()
    {
        UISwipe.UIS.dOnDragBegin -= OnBeginDrag;
        UISwipe.UIS.dOnDrag -= OnDrag;
        UISwipe.UIS.dOnDragEnd -= OnEndDrag;
        UISwipe.UIS.dOnPageTurn -= OnPageTurn;
    }

    void OnBeginDrag()
    {
        bOff = false;
        fTimer = 0;
    }

    /// <summary>
    /// dragDist is UISwipe's drag fraction, from 0 to 1.
    /// </summary>
    void OnDrag(float dragDist, DirectionType dir)
    {
        switch (dir)
        {
            case DirectionType.Left:
                offPos = leftRect.anchoredPosition;
                break;
            case DirectionType.Right:
                offPos = rightRect.anchoredPosition;
                break;
        }

        Vector2 tempMove = new Vector2(0, posCurve.Evaluate(dragDist));

        // posCurve adds a vertical bob scaled by -50, and the whole position is then blended
        // toward the side marker by animCurve.
        myRect.anchoredPosition = Vector2.Lerp(onPos + tempMove * -50, offPos, animCurve.Evaluate(dragDist));
        transform.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(0, 0, 0), animCurve.Evaluate(dragDist));
    }

    void OnEndDrag()
    {
        bOff = true;
    }

    /// <summary>
    /// UISwipe raises this before the drag-end event, so bTurnPage is already set when the return
    /// animation starts.
    /// </summary>
    void OnPageTurn(DirectionType dir)
    {
        currentDirection = dir;
        bOff = true;
        bTurnPage = true;
    }

    void FixedUpdate()
    {
        if (bOff)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so a returnSpeed of 2 finishes
            // in about 0.5 seconds.
            fTimer += Time.deltaTime * returnSpeed;

            if (bTurnPage)
            {
                //turning a page, so move off screen to start
                switch (currentDirection)
                {
                    case DirectionType.Left:
                        // A left swipe brings the character in from the right marker, and a right
                        // swipe brings it in from the left.
                        myRect.anchoredPosition = Vector2.Lerp(rightRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
                        break;
                    case DirectionType.Right:
                        myRect.anchoredPosition = Vector2.Lerp(leftRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
                        break;
                }
            }
            else
            {
                //not turning a page, so move back to the start position
                myRect.anchoredPosition = Vector2.Lerp(myRect.anchoredPosition, onPos, animCurve.Evaluate(fTimer));
            }


            transform.localScale = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(1f, 1f, 1f), animCurve.Evaluate(fTimer));

            // Snaps to the exact resting state and clears both flags so the next swipe starts
            // clean.
            if (fTimer >= 1)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                myRect.anchoredPosition = onPos;
                bOff = false;
                bTurnPage = false;
            }
        }
    }
}
