/*
 * Singleton set in Awake. GetCharacter matches names ignoring case through ToUpper, returns the
 * last match when names repeat, and returns null when none match.
 */
using UnityEngine;



public class CharacterManager : MonoBehaviour 
{

	public static CharacterManager CM;

	public Character[] characters;

	void Awake ()
	{
		CM = this;
	}

	public Character GetCharacter(string name)
	{
		Character returnCharacter = null;
		foreach(Character c in characters)
		{
			if(c.Name.ToUpper() == name.ToUpper())
			{
				returnCharacter = c;
			}
		}
		return returnCharacter;
	}
}
