using UnityEngine;

/// <summary>
/// The signed-in WBID account; bLoggedIn is set once the account number is known.
/// </summary>
public class WBIDManager : MonoBehaviour
{
	public static WBIDManager WB;

	public string email;
	public bool bLoggedIn;
	public bool b13YearsOld;
	public string WBIDAccountNumber;

	/// <summary>
	/// The first instance survives scene loads; any later instance destroys itself.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);

		if(WB == null)
			WB = this;

		if(WB != null && WB != this)
		{
			Destroy(gameObject);
		}
	}
}
