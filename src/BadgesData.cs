using System.Collections.Generic;

/// <summary>
/// The badge server's answer: every badge the account holds, e.g. {"badges":[{"badge_id":"3"}]}.
/// </summary>
[System.Serializable]
public class BadgesData
{
	public List<BadgeData> badges = new List<BadgeData>();
}
