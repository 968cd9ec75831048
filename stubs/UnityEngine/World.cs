// Stand-in for Unity's engine: the player loop (world roots, lifecycle calls, coroutines, end-of-frame
// destroys, level loads, Instantiate's deep copy). Internal; driven by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> Roots = new List<GameObject>();
		internal static List<Object> DestroyQueue = new List<Object>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<string, bool>> PendingLevels = new List<KeyValuePair<string, bool>>();

		private const BindingFlags ALL_DECLARED = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static Dictionary<Type, Dictionary<string, MethodInfo>> s_Magic = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		#region World membership
		internal static void AddRoot(GameObject go)
		{
			if (!go._InWorld)
			{
				go._InWorld = true;
				Roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go)
		{
			if (go._InWorld)
			{
				go._InWorld = false;
				Roots.Remove(go);
			}
		}

		internal static GameObject[] RootSnapshot()
		{
			return Roots.ToArray();
		}

		internal static bool InWorld(GameObject go)
		{
			return go._Transform.root._GameObject._InWorld;
		}

		/// <summary>In the world, not destroyed and active in the hierarchy.</summary>
		internal static bool IsLive(GameObject go)
		{
			return !Object.IsDead(go) && InWorld(go) && go.activeInHierarchy;
		}

		/// <summary>Nodes of the subtree that are active.</summary>
		private static void CollectActive(GameObject go, List<GameObject> list)
		{
			if (go._Destroyed || !go._ActiveSelf)
				return;
			list.Add(go);
			foreach (Transform c in go._Transform._Children)
				CollectActive(c._GameObject, list);
		}

		private static void CollectAll(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in go._Transform._Children)
				CollectAll(c._GameObject, list);
		}

		internal static List<GameObject> LiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in RootSnapshot())
				CollectActive(root, list);
			return list;
		}

		internal static List<Component> ActiveComponents()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go._Components)
					if (!c._Destroyed)
						list.Add(c);
			return list;
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in ActiveComponents())
				if (c is MonoBehaviour)
					list.Add((MonoBehaviour)c);
			return list;
		}

		private static bool Runs(MonoBehaviour mb)
		{
			return mb._Started && mb._Enabled && !mb._Destroyed && IsLive(mb._GameObject);
		}
		#endregion

		#region Lifecycle calls
		internal static void LiveChanged(GameObject go, bool wasLive)
		{
			bool nowLive = IsLive(go);
			if (!wasLive && nowLive)
				Activate(go);
			else if (wasLive && !nowLive)
				StopDeadCoroutines();
		}

		/// <summary>Awake (first time) for every active node of a subtree that just became live.</summary>
		internal static void Activate(GameObject go)
		{
			List<GameObject> nodes = new List<GameObject>();
			CollectActive(go, nodes);
			foreach (GameObject node in nodes)
			{
				foreach (Component c in node._Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb._Destroyed || !IsLive(node))
						continue;
					if (!mb._Awoken)
						CallAwake(mb);
				}
			}
		}

		internal static void CallAwake(MonoBehaviour mb)
		{
			mb._Awoken = true;
			// Only Awake is sent on activation; Unity also sends OnEnable after Awake to a script
			// that is enabled.
			Call(mb, "Awake");
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsDead(obj))
				return;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				List<GameObject> nodes = new List<GameObject>();
				CollectAll(go, nodes);
				foreach (GameObject node in nodes)
					foreach (Component c in node._Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null && mb._Awoken && !mb._Destroyed)
							Call(mb, "OnDestroy");
					}
				Transform parent = go._Transform._Parent;
				if ((object)parent != null)
					parent._Children.Remove(go._Transform);
				else
					RemoveRoot(go);
				foreach (GameObject node in nodes)
				{
					node._Destroyed = true;
					foreach (Component c in node._Components)
						c._Destroyed = true;
				}
				StopDeadCoroutines();
				return;
			}
			Component comp = obj as Component;
			if ((object)comp != null)
			{
				// A Transform is left as it is, with no message, whereas Unity logs an error that
				// destroying a Transform is not permitted.
				if (comp is Transform)
					return;
				MonoBehaviour mb = comp as MonoBehaviour;
				if ((object)mb != null && mb._Awoken)
					Call(mb, "OnDestroy");
				comp._GameObject._Components.Remove(comp);
				comp._Destroyed = true;
				StopDeadCoroutines();
				return;
			}
			obj._Destroyed = true;
		}

		private static void ProcessDestroyQueue()
		{
			while (DestroyQueue.Count > 0)
			{
				Object[] queue = DestroyQueue.ToArray();
				DestroyQueue.Clear();
				foreach (Object o in queue)
					DestroyNow(o);
			}
		}
		#endregion

		#region Reflection helpers
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		internal static void LogException(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e);
		}

		private static MethodInfo FindMagic(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!s_Magic.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo>();
				s_Magic[type] = byName;
			}
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethod(name, ALL_DECLARED, null, Type.EmptyTypes, null);
				if (found != null)
					break;
			}
			byName[name] = found;
			return found;
		}

		/// <summary>Calls a parameterless message method (Awake, Update, ...) if the script has one.</summary>
		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMagic(mb.GetType(), name);
			return m == null ? null : Invoke(mb, m, null);
		}

		private static bool Has(MonoBehaviour mb, string name)
		{
			return FindMagic(mb.GetType(), name) != null;
		}

		/// <summary>The method SendMessage calls: 1 parameter taking the value, else 0 parameters.</summary>
		internal static MethodInfo FindMessageMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo none = null, one = null;
				foreach (MethodInfo m in t.GetMethods(ALL_DECLARED))
				{
					if (m.Name != name)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
						none = m;
					else if (ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value)))
						one = m;
				}
				if (value != null && one != null)
					return one;
				if (none != null)
					return none;
				if (one != null)
					return one;
			}
			return null;
		}
		#endregion

		#region Coroutines
		internal static void StepCoroutine(Coroutine c)
		{
			while (true)
			{
				IEnumerator top = c._Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					StopCoroutine(c);
					return;
				}
				if (c._Done)
					return;
				if (!more)
				{
					c._Stack.Pop();
					if (c._Stack.Count == 0)
					{
						StopCoroutine(c);
						// A coroutine waiting on this one resumes in the same frame.
						foreach (Coroutine waiter in Coroutines.ToArray())
							if (waiter._WaitFor == c && !waiter._Owner._Destroyed && IsLive(waiter._Owner._GameObject))
								StepCoroutine(waiter);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c._Stack.Push((IEnumerator)y);
					continue;
				}
				WaitForSeconds wait = y as WaitForSeconds;
				c._WaitFor = y as Coroutine;
				c._ResumeFrame = Time.frameCount + 1;
				c._ResumeTime = wait != null ? Time.time + wait._Seconds : 0f;
				return;
			}
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c._Done = true;
			Coroutines.Remove(c);
		}

		private static void StopDeadCoroutines()
		{
			foreach (Coroutine c in Coroutines.ToArray())
				if (c._Owner._Destroyed || !IsLive(c._Owner._GameObject))
					StopCoroutine(c);
		}

		private static bool Ready(Coroutine c)
		{
			return !c._Done && Time.frameCount >= c._ResumeFrame && Time.time >= c._ResumeTime
				&& (c._WaitFor == null || c._WaitFor._Done);
		}
		#endregion

		#region Frame
		internal static void Frame()
		{
			// Each frame sends only Start, Update, LateUpdate and OnGUI; Unity's FixedUpdate, run
			// at a fixed timestep before Update, has no step here.
			Time.Advance();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (mb._Started || !mb._Enabled || mb._Destroyed || !IsLive(mb._GameObject))
					continue;
				mb._Started = true;
				IEnumerator routine = Call(mb, "Start") as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (Runs(mb))
					Call(mb, "Update");
			foreach (Coroutine c in Coroutines.ToArray())
				if (Ready(c))
					StepCoroutine(c);
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (Runs(mb))
					Call(mb, "LateUpdate");
			// OnGUI runs once per frame here, while Unity calls it at least twice per frame, for
			// layout and repaint, and again for each input event.
			GUI.BeginPass();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (Has(mb, "OnGUI") && Runs(mb))
					Call(mb, "OnGUI");
			GUI.EndPass();
			ProcessDestroyQueue();
			KeyValuePair<string, bool>[] levels = PendingLevels.ToArray();
			PendingLevels.Clear();
			foreach (KeyValuePair<string, bool> level in levels)
				LoadScene(level.Key, level.Value);
		}

		/// <summary>Builds Scenes/name.xml; a non-additive load first destroys every root not kept by DontDestroyOnLoad.</summary>
		internal static void LoadScene(string name, bool additive)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".xml");
			if (!File.Exists(path))
			{
				Debug.LogError("Level '" + name + "' (" + path + ") couldn't be loaded.");
				return;
			}
			if (!additive)
			{
				foreach (GameObject root in RootSnapshot())
					if (!root._DontDestroyOnLoad)
						DestroyNow(root);
			}
			List<GameObject> roots = Placeholder.Load(path);
			foreach (GameObject root in roots)
				AddRoot(root);
			foreach (GameObject root in roots)
				if (IsLive(root))
					Activate(root);
		}

		internal static void Clear()
		{
			foreach (GameObject root in RootSnapshot())
				DestroyNow(root);
			Roots.Clear();
			DestroyQueue.Clear();
			Coroutines.Clear();
			PendingLevels.Clear();
		}
		#endregion

		#region Instantiate
		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (Object.IsDead(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component srcComp = original as Component;
			GameObject srcGo = (object)srcComp != null ? srcComp._GameObject : original as GameObject;
			if ((object)srcGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcGo, null, map, pairs);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> pair in pairs)
				CopyFields(pair.Key, pair.Value, map);
			if (place)
			{
				root._Transform.position = position;
				root._Transform.rotation = rotation;
			}
			AddRoot(root);
			if (IsLive(root))
				Activate(root);
			return (object)srcComp != null ? (Object)map[srcComp] : root;
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst._ActiveSelf = src._ActiveSelf;
			dst.layer = src.layer;
			map[src] = dst;
			map[src._Transform] = dst._Transform;
			dst._Transform.localPosition = src._Transform.localPosition;
			dst._Transform.localRotation = src._Transform.localRotation;
			dst._Transform.localScale = src._Transform.localScale;
			foreach (Component c in src._Components)
			{
				if (c._Destroyed || c is Transform)
					continue;
				Component copy = dst.AddComponentRaw(c.GetType());
				if (c is Behaviour)
					((Behaviour)copy)._Enabled = ((Behaviour)c)._Enabled;
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			if ((object)parent != null)
			{
				dst._Transform._Parent = parent;
				parent._Children.Add(dst._Transform);
			}
			foreach (Transform child in src._Transform._Children)
				CloneTree(child._GameObject, dst._Transform, map, pairs);
			return dst;
		}

		/// <summary>
		/// Copies what Unity serializes: public and [SerializeField] fields (other fields keep the values the
		/// constructor gives); references into the copied tree point at the copies.
		/// </summary>
		private static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(ALL_DECLARED))
				{
					if (f.IsLiteral || f.IsInitOnly || !Serializable(f.FieldType))
						continue;
					if (!(f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) && !f.IsDefined(typeof(SerializeField), true))
						continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		/// <summary>Kinds Unity's serializer keeps: values, strings, engine objects, arrays and lists of those, [Serializable] classes.</summary>
		private static bool Serializable(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		private static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			object mapped;
			if (value is Object)
				return map.TryGetValue(value, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(Remap(item, map));
				return copy;
			}
			// Instances of [Serializable] classes come back as they are, so original and copy
			// share them, whereas Unity's Instantiate gives the copy its own deep copy.
			return value;
		}
		#endregion
	}
}
