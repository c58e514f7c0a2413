using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Front-camera view for the selfie screen; the camera runs only while that state is active.
/// </summary>
public class CameraTexture : MonoBehaviour {

	public static CameraTexture CT;

	public RawImage myImage;
	public AspectRatioFitter rawImageARF;

	private WebCamTexture webcamTexture;

	void Awake ()
	{
		CT = this;
	}
	
	void OnEnable () 
	{
		// Skips when enabled outside the selfie state, so the camera is not opened needlessly.
		if(MenuStates.MS.currentState!=MenuState.LegoSelfie)
			return;
		print("OnEnable CameraTexture");
		// Creates the camera texture once and reuses it after that.
		if(webcamTexture != null)
			return;


		WebCamDevice[] devices = WebCamTexture.devices; 

		// Since Android devices do not recognise "Front" and "Back" cameras, we need to loop over all of them and find the right one
		webcamTexture = new WebCamTexture (); 
		for(int i=0; i < devices.Length; i++) 
		{
			Debug.Log(devices[i].name);
			// If several cameras face front, the last one in the list is used.
			if(devices[i].isFrontFacing) 
			{
				webcamTexture.deviceName = devices[i].name;
			} 
		} 

		myImage.material.mainTexture = webcamTexture;
		webcamTexture.Play ();
	}

	void Start()
	{
		// Starts or stops the camera on every menu state change.
		MenuStates.MS.dOnChangeState += Check;
	}

	public void On()
	{
		// Enabled in another state, the texture is made on the first selfie state.
		if(webcamTexture==null)
			OnEnable();
		else
			webcamTexture.Play();
	}

	public void Off()
	{
		if(webcamTexture!=null)
			webcamTexture.Stop();
	}

	public void Check(MenuState state)
	{
		if(state == MenuState.LegoSelfie)
		{
			On();
		}
		else
		{
			Off();
		}
	}

	void Update()
	{
		if(MenuStates.MS.currentState!=MenuState.LegoSelfie)
			return;
		// Until the state change makes the texture, and before its first frame, when it reports a
		// small placeholder size, the ratio would be wrong; e.g. 1280 by 720 gives 1.78.
		if(webcamTexture==null || webcamTexture.width<100) {
			return;
		}

		rawImageARF.aspectRatio = (float)webcamTexture.width / webcamTexture.height;
	}


}
