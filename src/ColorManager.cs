/*
 * Singleton palette set in Awake; BadgeObject, for one, tints locked badges with badgeLockedColor.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour 
{
	public static ColorManager CM;
	
	public Color yellowColor;
	public Color orangeColor;
	public Color greenColor;
	public Color blueColor;
	public Color darkBlueColor;
	public Color clearColor;
	public Color badgeLockedColor;
	public Color purpleColor;
	public Color lightPurpleColor;
	void Awake ()
	{
		CM = this;
	}
}
