// Stand-in for the Swrve analytics SDK: SwrveComponent.Instance.SDK.NamedEvent and Config.PushNotificationEnabled.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SwrveComponent
{
	static SwrveComponent instance;

	public static SwrveComponent Instance
	{
		get
		{
			if (instance == null)
				instance = new SwrveComponent();
			return instance;
		}
	}

	public readonly SwrveSDK SDK = new SwrveSDK();
	public readonly SwrveConfig Config = new SwrveConfig();
}

public class SwrveSDK
{
	public void NamedEvent(string name, Dictionary<string, string> payload)
	{
		var copy = payload == null ? new Dictionary<string, string>() : new Dictionary<string, string>(payload);
		StandIn.Record("analytics: " + name + " {" + string.Join(",", copy.Select(kv => kv.Key + "=" + kv.Value)) + "}");
	}
}

public class SwrveConfig
{
	bool pushNotificationEnabled;

	public bool PushNotificationEnabled
	{
		get { return pushNotificationEnabled; }
		set
		{
			pushNotificationEnabled = value;
			StandIn.Record("analytics: push notifications " + (value ? "enabled" : "disabled"));
		}
	}
}

namespace SwrveUnity.MiniJSON
{
	// Placeholder: src only `using`s this namespace, and a namespace exists only through a type in it.
	internal static class MiniJSONNamespace
	{
	}
}
