// Stand-in for the Unity engine's services: application, screen, device (location, network, camera),
// time, logging, PlayerPrefs in a file, Resources from a folder, WWW over HTTP and file://, textures,
// sound, animation clips with events. A renderer, a camera and a device are not rebuilt: each prints
// what it was asked to do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum SystemLanguage { English, Spanish, Danish, Dutch, French, German, Unknown }
	public enum TextureFormat { RGB24 }
	public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
	public enum FullScreenMovieControlMode { Full }
	public enum FullScreenMovieScalingMode { AspectFit }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "UI";
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return Enum.TryParse(StandIn.Setting("language", "English"), true, out SystemLanguage l) ? l : SystemLanguage.Unknown; } }
		public static string persistentDataPath { get { string p = StandIn.Setting("data", Path.Combine(Path.GetTempPath(), "pack-companion")); Directory.CreateDirectory(p); return p; } }
		public static string streamingAssetsPath { get { return Path.Combine(StandIn.ProjectRoot, "src", "StreamingAssets"); } }

		public static void OpenURL(string url) { StandIn.Record("open URL: " + url); }

		/// <summary>Loads at the end of the frame: the scene is torn down and built again by the start program.</summary>
		public static void LoadLevel(string name) { StandIn.pendingLevel = name; }

		/// <summary>Writes a blank image of the screen's size at the end of the frame.</summary>
		public static void CaptureScreenshot(string filename)
		{
			StandIn.Record("screenshot: " + filename);
			StandIn.screenshots.Add(Path.Combine(persistentDataPath, filename));
		}
	}

	public static class Screen
	{
		public static int width { get { return int.Parse(StandIn.Setting("screen", "1920x1080").Split('x')[0]); } }
		public static int height { get { return int.Parse(StandIn.Setting("screen", "1920x1080").Split('x')[1]); } }
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// StandIn.Frame sets this to the fixed 0.02 each frame, while Unity's deltaTime follows
		/// the real length of each frame.
		/// </summary>
		public static float deltaTime = StandIn.FrameTime;
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return StandIn.Setting("debug", "false") == "true"; } }
		public static void Log(object message) { StandIn.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { StandIn.Output.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { StandIn.Output.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The point comes back unchanged here, while Unity adds the offset of the current GUI
		/// group.
		/// </summary>
		public static Vector2 GUIToScreenPoint(Vector2 p) { return p; }
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path) { StandIn.Record("movie: " + path); }
		public static void PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode mode, FullScreenMovieScalingMode scaling) { StandIn.Record("movie: " + path + " (" + mode + ", " + scaling + ")"); }
	}

	public struct LocationInfo
	{
		public float latitude, longitude, altitude, horizontalAccuracy;
		public double timestamp;
	}

	/// <summary>The device location comes from the "location" setting ("lat,lon"); none means switched off.</summary>
	public class LocationService
	{
		public LocationServiceStatus status = LocationServiceStatus.Stopped;
		public LocationInfo lastData;
		public bool isEnabledByUser { get { return StandIn.Setting("location", "") != ""; } }

		public void Start()
		{
			string[] latLon = StandIn.Setting("location", "0,0").Split(',');
			lastData = new LocationInfo { latitude = float.Parse(latLon[0], System.Globalization.CultureInfo.InvariantCulture), longitude = float.Parse(latLon[1], System.Globalization.CultureInfo.InvariantCulture), timestamp = Time.time };
			// The status is Running at once here, without the Initializing phase that Unity's
			// location service passes through first.
			status = LocationServiceStatus.Running;
			StandIn.Record("location: " + lastData.latitude + ", " + lastData.longitude);
		}

		public void Stop() { status = LocationServiceStatus.Stopped; }
	}

	public static class Input
	{
		public static LocationService location = new LocationService();
	}

	public class NetworkPlayer
	{
		public string ipAddress { get { return StandIn.Setting("ip", "127.0.0.1"); } }
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// A fixed instance on no object here, while Unity's Camera.main finds an enabled camera
		/// tagged MainCamera and gives null when there is none.
		/// </summary>
		public static Camera main = new Camera();
		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
				return prefs;
			}
		}

		internal static void Unload() { prefs = null; }
		static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs)); }

		public static int GetInt(string key, int fallback = 0) { return Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : fallback; }
		/// <summary>
		/// Each set writes the whole file at once here, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); Save(); }
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>
		/// Empty here: no pixels are copied, while Unity copies the screen area into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int x, int y, bool recalculateMipMaps) { }

		/// <summary>A blank image of the texture's size.</summary>
		public byte[] EncodeToPNG() { return BlankPng(width, height); }

		internal static Texture2D FromPng(byte[] bytes)
		{
			bool png = bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
			Func<int, int> be = i => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
			// Only a PNG's size is read, from the IHDR header at bytes 16 and 20; a JPEG or any
			// other file gets 8x8 here, while Unity decodes the image's real size.
			return png ? new Texture2D(be(16), be(20)) : new Texture2D(8, 8);
		}

		internal static void WriteBlankPng(string path) { System.IO.File.WriteAllBytes(path, BlankPng(Screen.width, Screen.height)); }

		static byte[] BlankPng(int w, int h)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + w * 3];
				for (int i = 0; i < h; i++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			header[0] = (byte)(w >> 24); header[1] = (byte)(w >> 16); header[2] = (byte)(w >> 8); header[3] = (byte)w;
			header[4] = (byte)(h >> 24); header[5] = (byte)(h >> 16); header[6] = (byte)(h >> 8); header[7] = (byte)h;
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			crc ^= 0xFFFFFFFF;
			byte[] len = BitConverter.GetBytes(data.Length).Reverse().ToArray();
			s.Write(len, 0, 4);
			s.Write(typed, 0, typed.Length);
			s.Write(BitConverter.GetBytes(crc).Reverse().ToArray(), 0, 4);
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// The rect and pivot are ignored here; Unity builds the sprite from that part of the
		/// texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public struct WebCamDevice
	{
		public string name;
		public bool isFrontFacing;
	}

	/// <summary>A stand-in front camera: reports 1280x720 once playing.</summary>
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Back Camera" }, new WebCamDevice { name = "Front Camera", isFrontFacing = true } }; } }
		public string deviceName = "";
		public bool isPlaying;
		public override int width { get { return isPlaying ? 1280 : 16; } }
		public override int height { get { return isPlaying ? 720 : 16; } }
		public void Play() { if (!isPlaying) StandIn.Record("camera on: " + deviceName); isPlaying = true; }
		public void Stop() { if (isPlaying) StandIn.Record("camera off: " + deviceName); isPlaying = false; }
	}

	public static class Resources
	{
		static string Root { get { return StandIn.Setting("resources", Path.Combine(StandIn.ProjectRoot, "src", "Resources")); } }
		static readonly string[] images = { ".png", ".jpg" };
		static readonly string[] sounds = { ".wav" };

		/// <summary>Finds the file whatever its extension; null when absent.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (images.Contains(ext)) { Texture2D tex = Texture2D.FromPng(File.ReadAllBytes(file)); tex.name = name; return tex; }
			if (sounds.Contains(ext)) return AudioClip.FromWav(name, File.ReadAllBytes(file));
			return new TextAsset { name = name, text = File.ReadAllText(file) };
		}

		public static T Load<T>(string path) where T : Object
		{
			Object o = Load(path);
			if (typeof(T) == typeof(Sprite) && o is Texture2D tex) return new Sprite { name = tex.name } as T;
			return o as T;
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
	}

	/// <summary>HTTP GET/POST and file:// reads; fixed outside host names go to the "service" setting's address.</summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		Task<(byte[], string)> task;

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			string target = MapHost(url);
			StandIn.Log("WWW " + (form == null ? "GET " : "POST ") + target);
			task = Task.Run(() => Fetch(target, form));
		}

		internal static string MapHost(string url)
		{
			string service = StandIn.Setting("service", "");
			if (service == "" || !Uri.TryCreate(url.Replace("{", "%7B").Replace("}", "%7D"), UriKind.Absolute, out Uri uri) || uri.IsFile || uri.IsLoopback) return url;
			return service.TrimEnd('/') + uri.PathAndQuery;
		}

		static async Task<(byte[], string)> Fetch(string url, WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring(7));
					return File.Exists(path) ? (File.ReadAllBytes(path), null) : (new byte[0], "Couldn't open file " + path);
				}
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				byte[] body = await response.Content.ReadAsByteArrayAsync();
				return (body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
			}
			catch (Exception e) { return (new byte[0], e.Message); }
		}

		internal void WaitDone() { task.Wait(); }
		// A frame lasts FrameTime here too, so a poll waits that long for the fetch before saying it is not done.
		public bool isDone { get { return task.Wait(TimeSpan.FromSeconds(StandIn.FrameTime)); } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public byte[] bytes { get { WaitDone(); return task.Result.Item1; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string error { get { WaitDone(); return task.Result.Item2; } }
		public Texture2D texture { get { return Texture2D.FromPng(bytes); } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AudioClip : Object
	{
		public float length;

		internal static AudioClip FromWav(string name, byte[] b)
		{
			// Byte rate at offset 28, data size read from the end of a plain 44-byte header.
			int byteRate = BitConverter.ToInt32(b, 28);
			int size = b.Length - 44;
			return new AudioClip { name = name, length = byteRate > 0 ? (float)size / byteRate : 0 };
		}
	}

	/// <summary>A clip "plays" for its length (over the pitch); nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		float remaining;
		float startedAt = -1;
		bool paused;

		public bool isPlaying { get { return startedAt >= 0 && Time.time - startedAt < remaining; } }

		public void Play()
		{
			if (clip == null) return;
			if (!paused) remaining = clip.length / (pitch == 0 ? 1 : pitch);
			paused = false;
			startedAt = Time.time;
			StandIn.Record("sound: " + clip.name + " (" + remaining.ToString("0.##") + " s)");
		}

		public void Pause() { if (isPlaying) { remaining -= Time.time - startedAt; startedAt = -1; paused = true; StandIn.Record("sound paused: " + clip.name); } }
		public void Stop() { startedAt = -1; paused = false; if (clip != null) StandIn.Record("sound stopped: " + clip.name); }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// <summary>Plays clips by name in time; their events call methods by name on the object.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		AnimationClip playing;
		float clipTime;

		public void AddClip(AnimationClip newClip, string clipName)
		{
			newClip.name = clipName;
			clips[clipName] = newClip;
			if (clip == null) clip = newClip;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string clipName)
		{
			if (!clips.TryGetValue(clipName, out AnimationClip c)) return false;
			StandIn.Log("animation: " + gameObject.name + " " + clipName);
			playing = c;
			clipTime = 0;
			return true;
		}

		internal void Advance(float dt)
		{
			if (playing == null) return;
			AnimationClip c = playing;
			float from = clipTime;
			clipTime += dt;
			foreach (AnimationEvent e in c.events)
				if (from == 0 ? e.time <= clipTime : (e.time > from && e.time <= clipTime))
					StandIn.SendMessage(gameObject, e.functionName);
			if (playing == c && clipTime >= c.length) playing = null;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>
		/// These are two unrelated arrays here, and materials holds one null; in Unity, materials
		/// gives copies of the shared materials, with the same length.
		/// </summary>
		public Material[] materials = new Material[1];
		public Material[] sharedMaterials = new Material[0];
	}

	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component { }
}
