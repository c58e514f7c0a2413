/// <summary>
/// One badge from the server's JSON answer; Serializable so JsonUtility fills it inside
/// BadgesData's list.
/// </summary>
[System.Serializable]
public class BadgeData
{
	public string badge_id;
}
