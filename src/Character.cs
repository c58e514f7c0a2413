/*
 * Serializable data records shared by the menus. Product describes one pack: its series, pack
 * type, character names, collection and wishlist flags and video links. Video keeps one link per
 * language, and Character ties a name to a series and a video. Badge holds requirement data with
 * completion and gold-lock flags, and BadgeTranslation keys a translated name and description by
 * id.
 */
using UnityEngine;

[System.Serializable]
public class Product
{
	public string CharacterName;
	public int Wave;
	public Series series;
	public string Name;
	public string Number;
	public string Description;
	public Sprite ProductImage;
	public Pack PackType;
	public string[] characters;
	public bool bCollected;
	public bool bWishlist;
	public int PageImOn;
	public string [] videoURL;
	public string buildInstructions;
	public Product () { }
}

[System.Serializable]
public class Video {

	public string name;
	public string badgeName;
	public string id;
	public string url;
	public Sprite Thumbnail;

	public string url_English;
	public string url_UK;
	public string url_Spanish;
	public string url_Danish;
	public string url_French;
	public string url_German;
	public string url_Dutch;


	
	public Video () { }
}
[System.Serializable]
public class Character
{
	public string Name;
	public Series series;
	public string VideoName;
	public Character () {}
}

[System.Serializable]
public class Badge
{
	public string Name;
	public string id;
	public BadgeType badgeType;
	public Series series;
	public int amount;
	public string additionalInfo;
	public string Description;
	public Sprite badgeImage;
	public bool bCompleted;
	public bool bGoldLock;
	public Badge () { }
}

[System.Serializable]
public class BadgeTranslation
{
	public string Name;
	public string Description;
	public string id;
	
	
	public BadgeTranslation () { }
}
