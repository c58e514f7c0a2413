// Stand-in for the Unity engine's UI, events and TextMesh Pro: components that hold what they show and
// raise their events; nothing is drawn. The start program reads them to show the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>A call wired in the scene: a method by name on an object, with a fixed argument or the event's own.</summary>
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public string argument;
		public bool bHasArgument;
	}

	public abstract class UnityEventBase
	{
		public List<PersistentCall> persistentCalls = new List<PersistentCall>();

		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument == null ? null : Convert.ToString(argument, CultureInfo.InvariantCulture), bHasArgument = argument != null });
		}

		protected void InvokePersistent(object eventArgument)
		{
			foreach (PersistentCall call in persistentCalls.ToArray())
			{
				if (call.target == null) continue;
				MethodInfo method = null;
				for (Type t = call.target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == call.methodName && m.GetParameters().Length <= 1)
						.OrderByDescending(m => m.GetParameters().Length == (call.bHasArgument || eventArgument != null ? 1 : 0)).FirstOrDefault();
				if (method == null) { Debug.LogError("no method " + call.methodName + " on " + call.target.GetType().Name); continue; }
				object[] args = null;
				if (method.GetParameters().Length == 1 && (call.bHasArgument || eventArgument != null))
				{
					Type p = method.GetParameters()[0].ParameterType;
					args = new[] { call.bHasArgument ? (p.IsEnum ? Enum.Parse(p, call.argument) : Convert.ChangeType(call.argument, p, CultureInfo.InvariantCulture)) : eventArgument };
				}
				try { method.Invoke(call.target, args); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { InvokePersistent(null); foreach (UnityAction call in calls.ToArray()) call(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { InvokePersistent(arg0); foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.SceneManagement
{
	// The scripts import this namespace; scenes load through Application.LoadLevel.
	internal static class SceneManagementNamespace { }
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }
	}

	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public Material material = new Material();
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class RawImage : Graphic { }

	public class Button : EventSystems.UIBehaviour
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : EventSystems.UIBehaviour
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();
	}

	public class Toggle : EventSystems.UIBehaviour
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		bool bOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return bOn; }
			set { if (bOn == value) return; bOn = value; onValueChanged.Invoke(value); }
		}
	}

	public class Dropdown : EventSystems.UIBehaviour
	{
		public class OptionData { public string text = ""; }
		[Serializable] public class DropdownEvent : UnityEvent<int> { }
		public List<OptionData> options = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();
		int index;

		public int value
		{
			get { return index; }
			// Unity's Dropdown clamps the value to the option range and ignores it when there are
			// no options. This stub stores any int and raises onValueChanged with it.
			set { if (index == value) return; index = value; onValueChanged.Invoke(value); }
		}
	}

	public class ScrollRect : EventSystems.UIBehaviour
	{
		public Vector2 velocity;
		public Vector2 normalizedPosition;
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GridLayoutGroup : EventSystems.UIBehaviour
	{
		/// <summary>
		/// Unity's enum also has FixedColumnCount between these two, so FixedRowCount is 1 here but
		/// 2 in Unity.
		/// </summary>
		public enum Constraint { Flexible, FixedRowCount }
		public RectOffset padding = new RectOffset();
		public Vector2 cellSize = new Vector2(100, 100);
		public Vector2 spacing;
		public Constraint constraint;
		public int constraintCount = 2;
	}

	public class AspectRatioFitter : EventSystems.UIBehaviour
	{
		public float aspectRatio = 1;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.UI.Graphic
	{
		public string text = "";
		public float fontSize = 36;
		public bool enableAutoSizing;
	}
}
