/*
 * Shows and animates a set of spheres when ScanResults_Scan reports success, hides them when a
 * target is lost, and spins this object every frame.
 */
using UnityEngine;

public class TargetFound : MonoBehaviour 
{
	public static TargetFound TF;

	public GameObject goSpheres;
	public Animation[] sphere;

	public float fRotateSpeed;

	public bool bOff = false;

	public GameObject goLoreButton;

	/// <summary>
	/// Needs ScanResults_Scan.SRS set before this object is enabled.
	/// </summary>
	void OnEnable()
	{
		ScanResults_Scan.SRS.dOnSuccess += FoundTarget;
		ScanResults_Scan.SRS.dOnLostTarget += LostTarget;
	}

	void OnDisable ()
	{
		ScanResults_Scan.SRS.dOnSuccess -= FoundTarget;
		ScanResults_Scan.SRS.dOnLostTarget -= LostTarget;

	}

	void Awake()
	{
		TF = this;
	}

	void Start () 
	{
		LostTarget();
	}

	public void FoundTarget()
	{
		if(!bOff)
		{
			if(goLoreButton != null)
			{
				goLoreButton.SetActive(true);
			}

			goSpheres.SetActive(true);

			for(int i = 0; i < sphere.Length; i++)
			{	
				sphere[i].Play();
			}
		}
	}
	
	void LostTarget ()
	{
		goSpheres.SetActive(false);
	}

	void Update () 
	{
		// Turns fRotateSpeed degrees about y per frame, so the spin rate depends on frame rate.
		transform.Rotate(0.0f,fRotateSpeed, 0.0f);
	}
}
