using UnityEngine;
using System.Collections;

/// <summary>
/// Talks to the badge server for the account WBIDManager holds.
/// </summary>
public class ServerData : MonoBehaviour
{
	public static ServerData SD;

	public string serverURL = "https://badges.example/badges/grant";

	void Awake()
	{
		SD = this;
	}

	/// <summary>
	/// Posts the comma-separated badge ids and calls back with all the account's badges. With no
	/// account, or on an error, nothing is called back.
	/// </summary>
	public IEnumerator GrantUserBadge(System.Action<BadgesData> callback, string badgeIds)
	{
		// The account is read at the end of the frame, once a sign-in under way has finished.
		yield return new WaitForEndOfFrame();

		if (WBIDManager.WB == null || !WBIDManager.WB.bLoggedIn)
		{
			print("GrantUserBadge: no account, badges kept on the device = " + badgeIds);
			yield break;
		}

		WWWForm form = new WWWForm();
		form.AddField("account_id", WBIDManager.WB.WBIDAccountNumber);
		form.AddField("badge_ids", badgeIds);

		WWW www = new WWW(serverURL, form);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			BadgesData data = JsonUtility.FromJson<BadgesData>(www.text);
			if (callback != null)
				callback(data);
		}
		else
		{
			print("GrantUserBadge error = " + www.error);
		}
	}
}
