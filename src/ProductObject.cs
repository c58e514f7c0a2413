/*
 * Shows a product's name and forwards state-change requests to MenuStates; Die destroys the object
 * unless bDead is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProductObject : MonoBehaviour {	

	public Product myProduct;
	public bool bDead;
	public Text tName;

	public void Initialize()
	{	
		tName.text = myProduct.Name;
	}	

	public void ChangeState(int num)
	{		
		print ("ChangeState = " + num);
		MenuStates.MS.ChangeState(num);
	}

	void Die()
	{
		if (bDead == true)
			return;

		Destroy (gameObject);
	}
}
