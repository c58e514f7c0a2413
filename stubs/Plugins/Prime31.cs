// Stand-in for the Prime31 Etcetera plug-in (share sheet, photo album) and its Json decoder, plus the P31RestKit namespaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		// Opens the phone's share sheet with an image and a message; here the request is recorded.
		public static void shareImageWithNativeShareIntent(string pathToImage, string message)
		{
			if (string.IsNullOrEmpty(pathToImage) || !File.Exists(pathToImage))
			{
				StandIn.Record("share sheet failed: no image at " + pathToImage);
				Debug.LogError("share sheet: image file not found: " + pathToImage);
				return;
			}
			StandIn.Record("share sheet: " + pathToImage + " " + message);
		}

		// Copies the image into the "Photos" folder under persistentDataPath, then raises the manager's event.
		public static void saveImageToPhotoAlbum(string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				StandIn.Record("photo album: failed, no image at " + filePath);
				EtceteraAndroidManager.RaiseFailed("file not found: " + filePath);
				return;
			}
			string target;
			try
			{
				string album = Path.Combine(Application.persistentDataPath, "Photos");
				Directory.CreateDirectory(album);
				target = Path.Combine(album, Path.GetFileName(filePath));
				File.Copy(filePath, target, true);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				StandIn.Record("photo album: failed, " + e.Message);
				EtceteraAndroidManager.RaiseFailed(e.Message);
				return;
			}
			StandIn.Record("photo album: saved " + target);
			EtceteraAndroidManager.RaiseSucceeded();
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action saveImageToPhotoAlbumSucceededEvent;
		public static event Action<string> saveImageToPhotoAlbumFailedEvent;

		internal static void RaiseSucceeded()
		{
			if (saveImageToPhotoAlbumSucceededEvent != null)
				saveImageToPhotoAlbumSucceededEvent();
		}

		internal static void RaiseFailed(string error)
		{
			if (saveImageToPhotoAlbumFailedEvent != null)
				saveImageToPhotoAlbumFailedEvent(error);
		}
	}

	public static class Json
	{
		// Objects become IDictionary (string keys), arrays IList, numbers double; bad or empty text gives null.
		public static object jsonDecode(string json)
		{
			if (string.IsNullOrEmpty(json))
				return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToObject(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject())
						dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray())
						list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

namespace P31RestKit
{
	// Placeholder: src only `using`s this namespace, and a namespace exists only through a type in it.
	internal static class P31RestKitNamespace
	{
	}
}

namespace P31RestKit.MiniJSON
{
	// Placeholder: src only `using`s this namespace, and a namespace exists only through a type in it.
	internal static class MiniJSONNamespace
	{
	}
}
