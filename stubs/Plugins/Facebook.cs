// Stand-in for the Facebook SDK for Unity: FB.Init with its init and hide-Unity callbacks.
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public static class FB
	{
		// Initialises at once and calls the init callback; the hide callback is never called, as nothing covers the app.
		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			StandIn.Record("facebook: init");
			if (onInitComplete != null)
				onInitComplete();
		}
	}
}
