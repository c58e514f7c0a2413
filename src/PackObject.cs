/*
 * Base for pack cards: it stores the pack passed to Initialize for subclasses to draw, and lets a
 * card destroy itself once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackObject : MonoBehaviour 
{
	public Product myPack;

	public string characterName;

	public Image characterImage;
	public Image logoImage;

	public Text productText;

	public virtual void Initialize(Product newPack)
	{
		myPack = newPack;
	}

	public virtual void ChangeState(int num)
	{
		print("ChangeState = " + num);
	}

	private bool bDead;

	public void Die()
	{
		// bDead ensures that Destroy is requested only once.
		if(bDead)
			return;
		
		bDead = true;

		Destroy(gameObject);
	}

}
