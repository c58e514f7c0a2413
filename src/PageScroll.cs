/*
 * Snaps a horizontal ScrollRect to whole pages taken from a Spawner's pagePositions. A drag moves
 * from Swiping to Scrolling. Once the release slows below 150 units on x, FixedUpdate picks the
 * nearest page and Lerping eases the view onto it, and then Waiting stops all motion. Buttons call
 * ChangePage, and other screens can preselect an item through the static SetItemNumber, which is
 * applied when the Spawner reports it is done spawning. Each page change is announced through
 * dOnChangePage, which PageView uses for its dots.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PageScroll : UIBehaviour, IEndDragHandler, IBeginDragHandler, IDragHandler
{
	/// <summary>
	/// Shared by all instances. It holds a product number to jump to and is cleared once ShowPage
	/// has used it.
	/// </summary>
	public static string ShowItemNumber;


	public delegate void DOnChangePage(int page);
	public DOnChangePage dOnChangePage;

    public DirectionType currentDirection;
    public PageScrollState currentState;

    public ScrollRect scroll;
	public Vector2 norPosTest;

	public Spawner SP;
    public int pageIndex;

	public GameObject goLeftButton;
	public GameObject goRightButton;

	public bool bCheckShowPage;
	public bool bDontResetPageIndex;

	float timer;

	float dragStartX;


	protected override void Awake()
	{
		base.Awake();
		// An item another screen asked for before this one woke is kept.
		if (ShowItemNumber == null)
			ShowItemNumber = string.Empty;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		SP.dOnDoneSpawning += SetStartPage;

		if (CameraFX.CFX != null)
		{
			CameraFX.CFX.scroll = scroll;
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		SP.dOnDoneSpawning -= SetStartPage;
	}

	void SetStartPage()
	{			
		print ("ShowItemNumber = " + ShowItemNumber);

		// A pending item number turns on the jump. Without one, bDontResetPageIndex decides
		// whether the view returns to its last page or to page 0.
		if (ShowItemNumber == string.Empty)
			bCheckShowPage = false;

		if (ShowItemNumber != string.Empty)
			bCheckShowPage = true;

		if (bCheckShowPage == false)
		{	
			if (bDontResetPageIndex == true)
			{
				scroll.normalizedPosition = SP.pagePositions[pageIndex];
			}
			else
			{			
				pageIndex = 0;
				scroll.normalizedPosition = SP.pagePositions[pageIndex];
			}
		}

		if (bCheckShowPage == true)
		{				
			ShowPage();
		}
	}

	public void ShowPage()
	{
		if (ShowItemNumber == string.Empty)
			return;

		print("ShowPage");
		int nr = 0;

		// Every spawned object is checked and the last match wins. If none matches, nr stays 0 and
		// the first page is shown.
		for (int i = 0; i < SP.goListOfObjects.Length; i++)			
		{
			if (SP.goListOfObjects[i] != null)
			{
				PackObject po = SP.goListOfObjects[i].GetComponentInChildren<PackObject>();

				if (po.myPack.Number == ShowItemNumber)
				{					
					nr = po.myPack.PageImOn;
				}			
			}
		}				

		pageIndex = nr;

		timer = 0;
		scroll.normalizedPosition = SP.pagePositions[pageIndex];

		if (dOnChangePage != null)
			dOnChangePage(pageIndex);

		Waiting();
		// Clearing the request makes the jump happen only once; the next spawn opens on the normal
		// start page.
		ShowItemNumber = string.Empty;
	}

	public void ShowPage(int index)
	{
		print("ShowPage = " + index);
		pageIndex = index;

		timer = 0;
		scroll.normalizedPosition = SP.pagePositions[pageIndex];

		if (dOnChangePage != null)
			dOnChangePage(pageIndex);

		Waiting();
	}

	public static void SetItemNumber(string number)
	{
		print ("SetItemNumber = " + number);

		ShowItemNumber = number;
	}

    public void ChangePage(int offset)
    {
		print ("ChangePage");
        pageIndex += offset;

        // The sound plays only when the unclamped index is a real page, so pressing past either
        // end is silent. For example, with 5 pages at index 4, +1 gives 5, plays no sound, and is
        // clamped back to 4.
        if(pageIndex > -1 && pageIndex < SP.pages)
		{
			float thisPitch = Random.Range(1, 2.25f);
			SoundController.SC.PlayOptions("page_next", 1, thisPitch);
		}

        if(pageIndex <= 0)
            pageIndex = 0;

        if(pageIndex >= SP.pages - 1)
            pageIndex = (int)SP.pages - 1;

        timer = 0;

        currentState = PageScrollState.Lerping;

		if (dOnChangePage != null)
			dOnChangePage(pageIndex);
    }

    void FixedUpdate()
    {
		norPosTest = scroll.normalizedPosition;

        switch(currentState)
        {
            case PageScrollState.Scrolling:
			// A page is chosen only after the release has slowed, so a fast flick keeps its
			// inertia until then. The view lies between pagePositions[i] and [i+1] and the closer
			// one wins; choosing the later one also asks the Spawner to load more.
			if(Mathf.Abs(scroll.velocity.x) < 150)
			{
					int page = 0;
                for(int i = 0; i < SP.pages; i++)
                {					
                    if(scroll.normalizedPosition.x > SP.pagePositions[i].x)
                    {							
                        if(scroll.normalizedPosition.x < SP.pagePositions[i + 1].x)
                        {							
                            page = i;

                            float disA = Vector2.Distance(SP.pagePositions[i], scroll.normalizedPosition);
                            float disB = Vector2.Distance(SP.pagePositions[i + 1], scroll.normalizedPosition);

                            if(disA < disB)
                                page = i;

                            if(disA > disB)
                            {
                                page = i + 1;
								SP.LoadMore();
							}

                            pageIndex = page;

							if (dOnChangePage != null)
								dOnChangePage(page);
                        }
                    }
                }

                currentState = PageScrollState.Lerping;
			}

            break;

            case PageScrollState.Lerping:

            // Inside FixedUpdate, Time.deltaTime is the fixed step, so timer reaches 1 after about
            // a second of steps (50 at 0.02 s). Lerping by the growing timer closes more of the
            // remaining gap on each step.
            timer += Time.deltaTime;           
            scroll.normalizedPosition = Vector2.Lerp(scroll.normalizedPosition, SP.pagePositions[pageIndex], timer);

            if(timer >= 1)
            {
                scroll.normalizedPosition = SP.pagePositions[pageIndex];
                Waiting();
            }

            break;
        }


        // While the view still coasts fast, the page index and dots follow whichever segment it is
        // currently in.
        if(currentState == PageScrollState.Scrolling)
        {
            for(int i = 0; i < SP.pages; i++)
            {
                if(scroll.normalizedPosition.x > SP.pagePositions[i].x)
                {
                    if(scroll.normalizedPosition.x < SP.pagePositions[i + 1].x)
                    {
                        pageIndex = i;

						if (dOnChangePage != null)
							dOnChangePage(pageIndex);
                    }
                }
            }
        }
    }

    void Waiting()
    {
        timer = 0;
        currentState = PageScrollState.Waiting;
        // StopMovement zeroes the ScrollRect's velocity, so inertia cannot drift the view off the
        // snapped page.
        scroll.StopMovement();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragStartX = eventData.position.x;
        timer = 0;
        currentState = PageScrollState.Swiping;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if(eventData.position.x > dragStartX)
            currentDirection = DirectionType.Right;

        if(eventData.position.x < dragStartX)
            currentDirection = DirectionType.Left;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        timer = 0;
        currentState = PageScrollState.Scrolling;
    }
}
