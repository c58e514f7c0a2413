/*
 * Tile for one product pack. ChangeState stores the pack in PackNavigation before switching to
 * menu state num, so the next screen finds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxObject : MonoBehaviour 
{
	public Product myPack;
	public bool bDead;
	public Text tName;
	public Image boxImage;
	
	// Use this for initialization
	public void Initialize () 
	{
		if(boxImage!=null)
		{
			string image = myPack.Number;
			boxImage.preserveAspect = true;
		}
	}

	public void ChangeState(int num)
	{
		print("ChangeState = "+num);
		PackNavigation.PN.SetCurrentPack(myPack);
		MenuStates.MS.ChangeState(num);
	}

	
	void Die()
	{
		if(bDead)
			return;
		Destroy(gameObject);
	}
	
	
}
