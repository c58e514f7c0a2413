/*
 * Raises inspector-wired UnityEvents when this object is enabled and disabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnOff : MonoBehaviour 
{
	/// <summary>
	/// A concrete serializable subclass, so the events show in the inspector.
	/// </summary>
	[System.Serializable]
	public class OnOffEvent : UnityEvent
	{
	}

	public OnOffEvent onEnable;
	public OnOffEvent onDisable;

	void OnEnable()
	{
		onEnable.Invoke();
	}

	void OnDisable()
	{
		onDisable.Invoke();
	}
}
