using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Static access point for analytics; AM is set in Awake, so callers must run after this object
/// wakes.
/// </summary>
public class AnalyticsManager : MonoBehaviour {

    public static AnalyticsManager AM;
	public string appToken = "YOUR_APP_TOKEN";
	public string appSecret = "YOUR_APP_SECRET";
		
	void Awake(){
		AM = this;
	}

	void Start(){

		#region facebook
		//related to facebook push
		//https://developers.facebook.com/docs/unity/

		#region facebook sdk
		//https://developers.facebook.com/docs/app-events/unity
		FB.Init(OnInitComplete, OnHideUnity,null);
		#endregion

		#endregion //facebook

		#region swrve

		//make sure this is set to true in the swrve settings
        //this will initiate a pop-up that allows push notifications
        //Upon approval it will create a token for your account to push notifications to this device
        SwrveComponent.Instance.Config.PushNotificationEnabled = true;

		#endregion
	}
    //Send Analytics information
    public void SendEvent(string eventName)
    {

        #region swrve send event
        //eventName is basically the button name.
        //https://docs.swrve.com/reference/active-classes/swrveevents/#SwrveEvents_Unity_Event

        //to setup your eventName
        //https://developers.facebook.com/docs/app-events/getting-started-app-events-basic
        SwrveComponent.Instance.SDK.NamedEvent(eventName, null);
        #endregion

    }

	#region fb
	void OnInitComplete(){
		print("Success - Check logk for details");
		print("OnInitComplete Called");
	}

	void OnHideUnity(bool isGameShown){
		print("Success - Check logk for details");
		print("Is game shown: " + isGameShown);	
	}
	#endregion

	#region swrve related

	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus == false){
			//This fires when Unity wakes up from being paused or device is unlocked
		}
	}
	#endregion
}
