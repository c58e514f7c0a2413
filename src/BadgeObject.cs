/*
 * Draws one badge tile. Initialize works with the assigned badge or a new one: it shows the lock
 * only on uncompleted badges, picks the lock sprite by bGoldLock and tints locked badges with
 * ColorManager's locked color. ChangeState stores the badge in BadgeManager before switching to
 * the requirements menu, so that screen can read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadgeObject : MonoBehaviour 
{
	public Badge myBadge;
	public bool bDead;
	public Image myImage;
	public Image lockImage;
	public Sprite[] lockImages;
	
	// Use this for initialization
	public void Initialize () 
	{
		lockImage.enabled = (myBadge.bCompleted == false);

		// lockImages[1] is the gold lock and [0] the plain one, so the array needs at least two
		// entries.
		if(myBadge.bGoldLock == true)
		{
			lockImage.sprite = lockImages [1];
		}
		if(myBadge.bGoldLock == false)
		{
			lockImage.sprite = lockImages [0];
		}
		       
		myImage.sprite = myBadge.badgeImage;
		if(lockImage.enabled == true)
			myImage.color = ColorManager.CM.badgeLockedColor;
		else
			myImage.color = Color.white;

	}

	public void Initialize(Badge newBadge)
	{
		
		myBadge = newBadge;
		lockImage.enabled = (myBadge.bCompleted == false);

		if(newBadge.bGoldLock == true)
		{
			lockImage.sprite = lockImages [1];
		}
		if(newBadge.bGoldLock == false)
		{
			lockImage.sprite = lockImages [0];
		}
		      
		myImage.sprite = myBadge.badgeImage;
		if(lockImage.enabled == true)
			myImage.color = ColorManager.CM.badgeLockedColor;
		else
			myImage.color = Color.white;


	}
	void OnBecameVisible ()
	{
		myImage.enabled = (true);
	}
	void OnBecameInvisible()
	{
		myImage.enabled = (false);
	}

	public void ChangeState()
	{
		print("ChangeState");
		BadgeManager.BM.currentBadge = myBadge;
		MenuStates.MS.ChangeState((int)MenuState.Badges_Requirements);
	

	}

	
	void Die()
	{
		if(bDead)
			return;
		Destroy(gameObject);
	}
	
	
}
