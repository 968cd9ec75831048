// Stand-in for Unity's engine: the loader for placeholder scenes (Scenes/<name>.xml) and prefabs
// (Resources/<path>.prefab): XML trees of <Node name components active ...attributes>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
	internal static class Placeholder
	{
		/// <summary>Builds the file's root nodes, detached from the world and with no lifecycle call.</summary>
		internal static List<GameObject> Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			List<XmlElement> rootElements = new List<XmlElement>();
			if (doc.DocumentElement.Name == "Node")
				rootElements.Add(doc.DocumentElement);
			else
				foreach (XmlNode n in doc.DocumentElement.ChildNodes)
					if (n is XmlElement && n.Name == "Node")
						rootElements.Add((XmlElement)n);

			List<KeyValuePair<XmlElement, GameObject>> all = new List<KeyValuePair<XmlElement, GameObject>>();
			List<GameObject> roots = new List<GameObject>();
			foreach (XmlElement e in rootElements)
				roots.Add(Build(e, null, all, path));

			Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
			foreach (KeyValuePair<XmlElement, GameObject> pair in all)
				if (!byName.ContainsKey(pair.Value.name))
					byName[pair.Value.name] = pair.Value;

			foreach (KeyValuePair<XmlElement, GameObject> pair in all)
				foreach (XmlAttribute a in pair.Key.Attributes)
					if (a.Name != "name" && a.Name != "components" && a.Name != "active")
						SetMember(pair.Value, a.Name, a.Value, byName, path);
			return roots;
		}

		private static GameObject Build(XmlElement e, Transform parent, List<KeyValuePair<XmlElement, GameObject>> all, string path)
		{
			GameObject go = new GameObject(e.GetAttribute("name"), false);
			if (e.GetAttribute("active") == "false")
				go._ActiveSelf = false;
			foreach (string typeName in e.GetAttribute("components").Split(','))
			{
				string trimmed = typeName.Trim();
				if (trimmed.Length == 0)
					continue;
				Type t = ResolveType(trimmed);
				if (t == null)
					throw new Exception(path + ": unknown component type '" + trimmed + "'");
				go.AddComponentRaw(t);
			}
			if ((object)parent != null)
			{
				go._Transform._Parent = parent;
				parent._Children.Add(go._Transform);
			}
			all.Add(new KeyValuePair<XmlElement, GameObject>(e, go));
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement && n.Name == "Node")
					Build((XmlElement)n, go._Transform, all, path);
			return go;
		}

		private static Type ResolveType(string name)
		{
			Assembly asm = typeof(Object).Assembly;
			Type t = asm.GetType(name);
			if (t == null)
				t = asm.GetType("UnityEngine." + name);
			return t;
		}

		/// <summary>Sets public field/property 'member' on each component of the node that has one.</summary>
		private static void SetMember(GameObject go, string member, string text, Dictionary<string, GameObject> byName, string path)
		{
			bool found = false;
			foreach (Component c in go._Components)
			{
				FieldInfo f = c.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public);
				PropertyInfo p = f == null ? c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public) : null;
				if (f == null && (p == null || !p.CanWrite))
					continue;
				object value = Convert(text, f != null ? f.FieldType : p.PropertyType, byName);
				if (f != null)
					f.SetValue(c, value);
				else
					p.SetValue(c, value, null);
				found = true;
			}
			if (!found)
				throw new Exception(path + ": node '" + go.name + "' has no component with a public member '" + member + "'");
		}

		/// <summary>
		/// Only string, bool, int, float, enum and GameObject or component references can be set
		/// from an attribute; Unity's serializer also fills vectors, colors, arrays and other
		/// serializable types.
		/// </summary>
		private static object Convert(string text, Type type, Dictionary<string, GameObject> byName)
		{
			if (type == typeof(string))
				return text;
			if (type == typeof(bool))
				return bool.Parse(text);
			if (type == typeof(int))
				return int.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(float))
				return float.Parse(text, CultureInfo.InvariantCulture);
			if (type.IsEnum)
				return Enum.Parse(type, text, true);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject node;
				if (!byName.TryGetValue(text, out node))
					node = GameObject.Find(text);
				if ((object)node == null)
					throw new Exception("Placeholder: no node named '" + text + "'");
				return type == typeof(GameObject) ? (object)node : node.GetComponent(type);
			}
			throw new Exception("Placeholder: cannot set a member of type " + type.Name + " from '" + text + "'");
		}
	}
}
