// Stand-in for Unity's engine: the base Object (name, destroyed-means-null, Instantiate, Destroy, find),
// Component and Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _Destroyed;
		private string _Name = "";

		public virtual string name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		internal static bool IsDead(Object o)
		{
			return (object)o == null || o._Destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsDead(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aDead = IsDead(a), bDead = IsDead(b);
			if (aDead || bDead)
				return aDead && bDead;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static Object Instantiate(Object original)
		{
			return World.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return World.Instantiate(original, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)World.Instantiate(original, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)World.Instantiate(original, true, position, rotation);
		}

		/// <summary>Destroyed at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsDead(obj))
				World.DestroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			World.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			// The root of the object's tree is marked, so passing a child keeps its whole tree;
			// Unity's DontDestroyOnLoad warns and works only on root objects.
			if ((object)go != null)
				go.transform.root.gameObject._DontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			// Only components are scanned, here and in FindObjectsOfType, so a GameObject type
			// finds nothing, while Unity also returns active GameObjects.
			foreach (Component c in World.ActiveComponents())
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component c in World.ActiveComponents())
				if (c is T)
					found.Add((T)(Object)c);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _GameObject;

		public GameObject gameObject
		{
			get { return _GameObject; }
		}

		public Transform transform
		{
			get { return _GameObject._Transform; }
		}

		public override string name
		{
			get { return _GameObject.name; }
			set { _GameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return _GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return _GameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return _GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return _GameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return _GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			_GameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			_GameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			_GameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool _Enabled = true;

		public bool enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}
}
