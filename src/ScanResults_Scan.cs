/*
 * Turns a recognized target name into a menu change. Awake stores the instance in SRS and calls
 * Reset, which returns to the Scan state and replays the scan box animation after 0.25 seconds.
 * SuccessCheck routes event-menu and build targets itself and passes others to Success. Success
 * runs once per Reset, looks up the pack by cleaned name, opens the matching packs view and raises
 * dOnSuccess.
 */
using UnityEngine;

public class ScanResults_Scan : MonoBehaviour 
{
	public bool bSuccess = false;

	public delegate void DOnTarget ();
	public DOnTarget dOnSuccess;
	public DOnTarget dOnLostTarget;

	public Product myPack;
	public GameObject goPackInfo;

	public TextMesh tmMessage = null;

	public static ScanResults_Scan SRS;

	public GameObject goScanBox;
	public GameObject goARCamera;
	public Animation boxAnim;

    public PackObject packInfo;
	public PackObject packInfoStarter;

	void Awake()
	{
		SRS = this;

        Reset();
	}



	void Start () 
	{
	}

	public void Reset()
	{
		bSuccess = false;

		// Needs MenuStates.MS already set when this Awake runs.
		MenuStates.MS.ChangeState(MenuState.Scan);

		Invoke("PlayAnim", 0.25f);
	}

	public void PlayAnim()
	{
		goScanBox.SetActive(true);

		boxAnim.Play();
	}

	public void SuccessCheck(string name)
	{
		print("SuccessCheck = " + name);

        if (MenuStates.MS.currentState != MenuState.Scan)
        {
            return;
        }

        if(name.Contains("ScanMenu"))
        {
            MenuStates.MS.ChangeState((int)MenuState.EventMenu);

            return;
        }

		if(name.Contains("Build"))
		{
			MenuStates.MS.ChangeState((int)MenuState.ScanAndBuild);

			ScanAndBuild.SAB.Scan(name);

			return;
		}

        Success(name);
	}

	public void Success(string name)        
    {
		// bSuccess latches the first result; later detections are ignored until Reset clears it.
		if(bSuccess)
		{
			return;
		}

		bSuccess = true;

		print("success = " + name);

		BadgeManager.BM.BadgeScanCheck();

		// Example: "Pack_A-top" loses "-top" and becomes "Pack A" for the lookup.
		string removedBottom = name.Replace("-bottom", string.Empty);
		string removedTop = removedBottom.Replace("-top", string.Empty);
		string fixedName = removedTop.Replace("_", " ");

		print("finalName = " + fixedName);

		myPack = ProductManager.PM.GetPackByCharacterName(fixedName);

		print("myPack.charactername = " + myPack.CharacterName);

		if(myPack.PackType == Pack.Starter)
		{
			print("Starter");

			MenuStates.MS.ChangeState(MenuState.Packs_Starter);
		}

		if(myPack.PackType != Pack.Starter)
		{
			print("Not Starter");

			MenuStates.MS.ChangeState(MenuState.Packs);

			packInfo.Initialize(myPack);
		}

		if(dOnSuccess != null)
		{
			dOnSuccess();
		}

	}

	void CameraOff()
	{
		if(MenuStates.MS.currentState == MenuState.Packs)
		{
		}
	}

	public void TargetLost()
	{
		if(dOnLostTarget != null)
		{
			dOnLostTarget();
		}
	}
}
