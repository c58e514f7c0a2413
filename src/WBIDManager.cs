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

	void Awake()
	{
		WB = this;
	}
}
