// Stand-in for Unity's engine: GameObject (name, active flags, layer, components, SendMessage, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal Transform _Transform;
		internal List<Component> _Components = new List<Component>();
		internal bool _ActiveSelf = true;
		internal bool _InWorld;
		internal bool _DontDestroyOnLoad;

		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>inWorld false makes a detached node (a prefab template).</summary>
		internal GameObject(string name, bool inWorld)
		{
			this.name = name;
			_Transform = new Transform();
			_Transform._GameObject = this;
			_Components.Add(_Transform);
			if (inWorld)
				World.AddRoot(this);
		}

		public Transform transform
		{
			get { return _Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return _ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!_ActiveSelf)
					return false;
				Transform p = _Transform._Parent;
				return (object)p == null || p._GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (_ActiveSelf == value)
				return;
			bool wasLive = World.IsLive(this);
			_ActiveSelf = value;
			World.LiveChanged(this, wasLive);
		}

		/// <summary>GameObject.Find: an active object in the world with that name (or a/b path).</summary>
		public static GameObject Find(string name)
		{
			// A leading slash is trimmed, so /a also matches a nested a; in Unity, a leading slash
			// limits the search to root objects.
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject root in World.RootSnapshot())
			{
				GameObject found = FindActive(root, parts[0]);
				if ((object)found == null)
					continue;
				Transform t = found._Transform;
				for (int i = 1; i < parts.Length && (object)t != null; i++)
					t = t.Find(parts[i]);
				if ((object)t != null && t._GameObject.activeInHierarchy)
					return t._GameObject;
			}
			return null;
		}

		private static GameObject FindActive(GameObject go, string name)
		{
			if (go._Destroyed || !go._ActiveSelf)
				return null;
			if (go.name == name)
				return go;
			foreach (Transform c in go._Transform._Children.ToArray())
			{
				GameObject found = FindActive(c._GameObject, name);
				if ((object)found != null)
					return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentRaw(componentType);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && World.IsLive(this))
				World.CallAwake(mb);
			return c;
		}

		/// <summary>Adds without any lifecycle call (scene building, cloning).</summary>
		internal Component AddComponentRaw(Type componentType)
		{
			if (componentType == typeof(Transform))
				return _Transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c._GameObject = this;
			_Components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _Components)
				if (!c._Destroyed && c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _Components)
				if (!c._Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in _Components)
				if (!c._Destroyed && c is T)
					list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, includeInactive, list);
			return list.ToArray();
		}

		private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (go._Destroyed || (!includeInactive && !go.activeInHierarchy))
				return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform c in go._Transform._Children)
				CollectInChildren(c._GameObject, includeInactive, list);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>Calls the named method (private too; 0 or 1 parameter) on every script of an active object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (_Destroyed || !activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in _Components.ToArray())
			{
				if (c._Destroyed || !(c is MonoBehaviour))
					continue;
				MethodInfo m = World.FindMessageMethod(c.GetType(), methodName, value);
				if (m == null)
					continue;
				received = true;
				World.Invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
