/*
 * Saves two bundled wallpaper images to the Android photo album through Prime31's Etcetera plugin
 * and reports each outcome through dOnRewardSaved. The plugin events are hooked only while the
 * component is enabled. Success passes "completed" and failure passes the plugin's error text.
 */
using UnityEngine;
using System.IO;
using Prime31;

public class SaveWallpapers : MonoBehaviour {

	public static SaveWallpapers SW;

	public delegate void DOnRewardSaved(string message);
	public DOnRewardSaved dOnRewardSaved;

	void Awake () {
		SW = this;
	}

	void OnEnable()
	{		
		EtceteraAndroidManager.saveImageToPhotoAlbumSucceededEvent += saveImageToPhotoAlbumSucceededEvent;
		EtceteraAndroidManager.saveImageToPhotoAlbumFailedEvent += saveImageToPhotoAlbumFailedEvent;
	}

	void OnDisable()
	{		
		EtceteraAndroidManager.saveImageToPhotoAlbumSucceededEvent -= saveImageToPhotoAlbumSucceededEvent;
		EtceteraAndroidManager.saveImageToPhotoAlbumFailedEvent -= saveImageToPhotoAlbumFailedEvent;
	}

	public void SaveImageToPhone()
	{		
		print ("SaveWallpaper");

		// Both files are read from StreamingAssets, which must contain them under these names.
		string phoneImage = Path.Combine(Application.streamingAssetsPath, "wallpaper_phone.png");
		string desktopImage = Path.Combine(Application.streamingAssetsPath, "wallpaper_desktop.png");

		// Two saves are started, so listeners may hear two results, one per image.
		EtceteraAndroid.saveImageToPhotoAlbum(phoneImage);
		EtceteraAndroid.saveImageToPhotoAlbum(desktopImage);
	}

	void saveImageToPhotoAlbumSucceededEvent()
	{
		Debug.Log( "saveImageToPhotoAlbumSucceededEvent" );	

		if (dOnRewardSaved != null)
			dOnRewardSaved("completed");
	}

	
	private void saveImageToPhotoAlbumFailedEvent( string error )
	{
		Debug.Log( "saveImageToPhotoAlbumFailedEvent: " + error );

		if (dOnRewardSaved != null)
			dOnRewardSaved(error);
	}
}
