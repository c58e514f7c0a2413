/*
 * Reports when this object's renderer starts or stops being visible to any camera, calling
 * dOnScreen with true or false and keeping the result in bOnScreen.
 */
using UnityEngine; 

public class RendererOnScreen : MonoBehaviour  
{
	public delegate void DOnScreen(bool on);

	public DOnScreen dOnScreen;
	public DOnScreen dOffScreen;

	public bool bOnScreen;

    void OnBecameVisible()
    {  
		bOnScreen = true;

		if(dOnScreen != null)
		{
			dOnScreen(bOnScreen);
		}
    }
 
    void OnBecameInvisible()
    {
		bOnScreen = false;

		if(dOnScreen != null)
		{
			dOnScreen(bOnScreen);
		}
    }
}
