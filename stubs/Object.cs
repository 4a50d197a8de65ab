// Plain stand-in of the Unity engine's object model (Object, GameObject, Component, Transform), written so the
// game's scripts build and run outside Unity. It is not Unity's code: only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;
		[NonSerialized] internal bool m_Destroyed;

		public virtual string name { get => m_Name; set => m_Name = value; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";
		private static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;

		/// <summary>
		/// Only a GameObject can be copied here; Unity also copies from a component and returns the
		/// copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Clone((GameObject)(Object)original);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The rotation is ignored here, unlike Unity.
			T copy = Instantiate(original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}

		public static void DestroyImmediate(Object obj) => Destroy(obj);

		/// <summary>
		/// Destroys at once, unlike Unity, which defers Destroy to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			obj.m_Destroyed = true;
			if (obj is GameObject go)
			{
				go.transform.SetParent(null);
				Engine.s_Scene.Remove(go);
				foreach (Transform child in go.transform.m_Children.ToList()) Destroy(child.gameObject);
				foreach (Component component in go.m_Components.ToList()) Destroy(component);
			}
			else if (obj is Component component)
			{
				component.gameObject.m_Components.Remove(component);
				if (component is MonoBehaviour behaviour) behaviour.Message("OnDestroy");
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.s_Scene.Where(go => go.activeInHierarchy).SelectMany(go => go.m_Components).OfType<T>().ToArray();

		// Copies the tree and its components; a reference into the original points at its copy in the clone.
		private static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			copy.name += "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
							field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
			// Awake reaches behaviours on inactive objects too, unlike Unity, which waits until
			// they become active.
			foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>().ToList()) behaviour.Message("Awake");
			return copy;
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.m_Components.Where(c => !(c is Transform)))
			{
				var clone = (Component)Activator.CreateInstance(component.GetType());
				clone.m_GameObject = copy;
				copy.m_Components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.m_Children)
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			// A copied UnityEvent starts empty, unlike Unity, which keeps persistent listeners.
			if (value is Events.UnityEvent) return new Events.UnityEvent();
			if (value is Array array)
			{
				var items = (Array)array.Clone();
				for (int i = 0; i < items.Length; i++) items.SetValue(CopyValue(array.GetValue(i), map), i);
				return items;
			}
			if (value is IList list)
			{
				var items = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) items.Add(CopyValue(item, map));
				return items;
			}
			return value;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal readonly bool m_InScene;
		private bool m_ActiveSelf = true;

		public GameObject(string name) : this(name, true) { }

		// A prefab asset (inScene false) is not part of the scene and wakes no behaviour.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_InScene = inScene;
			// Every object gets a RectTransform here; Unity gives plain objects a Transform.
			transform = (Transform)AddComponent(typeof(RectTransform));
			if (inScene) Engine.s_Scene.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => m_ActiveSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
				if (!m_Components.Any(required.m_Type0.IsInstanceOfType)) AddComponent(required.m_Type0);
			var component = (Component)Activator.CreateInstance(type);
			component.m_GameObject = this;
			m_Components.Add(component);
			// Awake runs even on an inactive object, unlike Unity.
			if (m_InScene && component is MonoBehaviour behaviour) behaviour.Message("Awake");
			return component;
		}

		public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Walk(includeInactive).SelectMany(go => go.m_Components).OfType<T>().ToArray();

		// The object itself first, then its children depth-first.
		private IEnumerable<GameObject> Walk(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return Enumerable.Empty<GameObject>();
			return new[] { this }.Concat(transform.m_Children.ToList().SelectMany(child => child.gameObject.Walk(includeInactive)));
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.transform;
		public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Transform : Component
	{
		[NonSerialized] private Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent => m_Parent;
		public int childCount => m_Children.Count;

		public Vector3 position
		{
			// Adds offsets only and ignores parent rotation and scale, unlike Unity.
			get => m_Parent == null ? localPosition : m_Parent.position + localPosition;
			set => localPosition = m_Parent == null ? value : value - m_Parent.position;
		}

		public Transform GetChild(int index) => m_Children[index];

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (parent != null) parent.m_Children.Add(this);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		/// <summary>
		/// The rect starts at zero; Unity offsets it by the pivot and sizes it from the anchors
		/// too.
		/// </summary>
		public Rect rect => new Rect(0f, 0f, sizeDelta.x, sizeDelta.y);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
