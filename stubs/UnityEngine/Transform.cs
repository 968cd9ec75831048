// Stand-in for Unity's engine: Transform (the node tree with plain position, rotation and scale values).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _Parent;
		internal List<Transform> _Children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		/// <summary>Parent's position plus the local one (no rotation or scale applied).</summary>
		public Vector3 position
		{
			get { return (object)_Parent == null ? localPosition : _Parent.position + localPosition; }
			set { localPosition = (object)_Parent == null ? value : value - _Parent.position; }
		}

		public Quaternion rotation
		{
			// The world rotation is just the local one, with parents ignored, whereas Unity
			// combines the rotations of every parent.
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent
		{
			get { return _Parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if ((object)newParent == (object)_Parent)
				return;
			GameObject go = _GameObject;
			bool wasLive = World.IsLive(go);
			bool wasInWorld = World.InWorld(go);
			Vector3 worldPos = position;
			if ((object)_Parent != null)
				_Parent._Children.Remove(this);
			else
				World.RemoveRoot(go);
			_Parent = newParent;
			if ((object)newParent != null)
				newParent._Children.Add(this);
			else if (wasInWorld)
				World.AddRoot(go);
			if (worldPositionStays)
				position = worldPos;
			World.LiveChanged(go, wasLive);
		}

		public Transform root
		{
			get { return (object)_Parent == null ? this : _Parent.root; }
		}

		/// <summary>A direct child by name (a/b for deeper), inactive ones included.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t._Children)
				{
					if (c._GameObject.name == part)
					{
						next = c;
						break;
					}
				}
				if ((object)next == null)
					return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return _Children.ToArray().GetEnumerator();
		}
	}
}
