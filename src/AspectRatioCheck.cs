using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides or shows this object by screen shape and the current menu state.
/// </summary>
public class AspectRatioCheck : MonoBehaviour {
	
    [System.Serializable]
    public class BoolEvent : UnityEngine.Events.UnityEvent<bool>
    {
    }
    public BoolEvent bSixteenXNine;
	public static bool b16_9;
    public bool bSkipCheckShow;
	//has a check that will return whether the screen has an aspect ratio of 16:9 or different
	//has an event that will trigger if true
	//has an event that will trigger if false
    public MenuState[] myStates;
    public IList<MenuState> myState = new List<MenuState>();
    public float aspect;
    public ShowUI myShowUI;


	void Start(){
        // The list copy of the array is what CheckShow tests against.
        myState = myStates;
		CheckRatio();
        if (myShowUI)
        {
            myShowUI.dOnCheckAfter += CheckShow;
        }
	}
    void OnEnable()
    {
        if (!bSkipCheckShow)
        {
            // A delay of 0 defers the check to the next frame so MenuStates can set up first.
            Invoke("CheckShow", 0);
        }
    }

	private void CheckRatio(){
		//based on device
		//get the aspect ratio
		//compare the aspect ratio to the desired aspect ratio
		//16:9 -16x9 1.777 //iphone 5 4:3

		aspect = Camera.main.aspect;
		// Ratios of 1.61 or more count as wide. For example 16:9 is 1.777, which is wide, and 4:3
		// is 1.333, which is narrow.
		if(aspect < 1.61f){
			b16_9 = false;
		}else{
			b16_9 = true;
		}

		// b16_9 is static, so the last instance to run CheckRatio sets it for every instance.
		bSixteenXNine.Invoke(b16_9);
    }

	private void CheckShow(){
        if (MenuStates.MS == null)
            return;

		// On wide screens nothing is changed here, so the object keeps its current active state.
		if (!b16_9) {
            if(!myState.Contains(MenuStates.MS.currentState))
			    gameObject.SetActive (false);
            else
                gameObject.SetActive (true);
		}
	}
}
