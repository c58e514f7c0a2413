// Stand-in for the Unity engine's serializer: field defaults as the engine gives them (strings "",
// arrays and nested [Serializable] objects never null), Instantiate's clone of a hierarchy, and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Serialization
	{
		/// <summary>
		/// Only public fields are taken here, while Unity's serializer also takes private fields
		/// marked SerializeField.
		/// </summary>
		public static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Serializable(f.FieldType))
						yield return f;
		}

		static bool Plain(Type t)
		{
			return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Plain(t)
				|| (t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false)) || t.Namespace == "UnityEngine";
		}

		/// <summary>Fills nulls the way the engine's serializer leaves a component it has loaded.</summary>
		public static void FillDefaults(object o, int depth = 0)
		{
			if (o == null || depth > 7) return;
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				Type t = f.FieldType;
				object value = f.GetValue(o);
				if (value == null)
				{
					if (t == typeof(string)) value = "";
					else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
					else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
					else if (Plain(t) || t == typeof(AnimationCurve) || typeof(Events.UnityEventBase).IsAssignableFrom(t)) value = Activator.CreateInstance(t);
					f.SetValue(o, value);
				}
				if (value != null && Plain(t)) FillDefaults(value, depth + 1);
				if (value is IList list && !(value is string))
					foreach (object item in list)
						if (item != null && Plain(item.GetType())) FillDefaults(item, depth + 1);
			}
		}
	}

	internal static class Cloner
	{
		public static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (GameObject go in original.Subtree())
				for (int i = 0; i < go.components.Count; i++)
					CopyFields(go.components[i], (Component)map[go.components[i]], map);
			copy.transform.localScale = original.transform.localScale;
			if (copy.activeInHierarchy) Lifecycle.Activate(copy.Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList());
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			if (!source.activeSelf) go.SetActive(false);
			map[source] = go;
			if (source.transform is RectTransform) go.AddComponent<RectTransform>();
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent);
			foreach (Component c in source.components.Skip(1))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				cc.gameObject = go;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Serialization.Fields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			if (from is RectTransform r)
			{
				RectTransform rc = (RectTransform)to;
				rc.anchoredPosition = r.anchoredPosition; rc.sizeDelta = r.sizeDelta; rc.anchorMin = r.anchorMin; rc.anchorMax = r.anchorMax;
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object) return map.TryGetValue(value, out object mapped) ? mapped : value;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
			{
				object copy = Activator.CreateInstance(value.GetType());
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T>(string json)
		{
			// System.Text.Json also fills public properties and accepts a top-level array or plain
			// value here, while Unity's JsonUtility fills only serialized fields and needs an
			// object.
			T result = JsonSerializer.Deserialize<T>(json, options);
			object boxed = result;
			Serialization.FillDefaults(boxed);
			return (T)boxed;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type given is ignored here; in Unity this attribute has the required component added
		/// along with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
