/*
 * Drives a camera distortion animation around menu state changes and bends fisheye and chromatic
 * aberration with horizontal scroll speed. MenuStates.ChangeState raises dOnLoadBefore, which
 * plays the "in" clip. ExecuteLoad then calls ExecuteStateChange, whose dOnLoadAfter plays the
 * "out" clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFX : MonoBehaviour 
{
	public static CameraFX CFX;

	public MenuStateDelegate MSD;
	public ScrollRect scroll;

	public Fisheye fisheye = null;
	public FastBloom bloom = null;
	public Vignetting vignette = null;

	public float fFishEyeAdjust;
	public float fChromaAdjust;
	public float fBloomAdjust;

	public Animation vortexAnim;

	void Awake()
	{
		CFX = this;
	}

	void Start () 
	{	
		// Subscribes only if MenuStates.MS exists by Start; otherwise the distortion clips never
		// play on state changes.
		if(MenuStates.MS != null)
		{
			MenuStates.MS.dOnLoadBefore += PlayAnimationIn;
		}

		if(MenuStates.MS != null)
		{
			MenuStates.MS.dOnLoadAfter += PlayAnimationOut;
		}
	}

	public void PlayAnimation()
	{
		GetComponent<Animation>().Play("CameraDistort full");
	}

	public void PlayAnimationIn()
	{
		GetComponent<Animation>().Play("CameraDistort in");
	}

	public void ExecuteLoad()
	{
		MenuStates.MS.ExecuteStateChange();
	}

	public void PlayAnimationOut()
	{
		GetComponent<Animation>().Play("CameraDistort out");
	}

	public void ChangeStates(int state)
	{


		MenuStates.MS.ChangeState(state);
	}

	void FixedUpdate () 
	{
		if(MenuStates.MS != null)
		{
			if(MenuStates.MS.currentState == MenuState.ScreenShot)
			{
				return;
			}
		}

		if(scroll != null)
		{
			// At a speed of 1 or less, both effects keep their last values. Example: velocity.x of
			// -200 with fFishEyeAdjust 100 gives strengthX -2.
			if(Mathf.Abs(scroll.velocity.x) > 1.0f)
			{
				fisheye.strengthX = -Mathf.Abs( scroll.velocity.x / fFishEyeAdjust );
				vignette.chromaticAberration = -Mathf.Abs( scroll.velocity.x / fChromaAdjust );
			}
		}

	}
}
