// Stand-in for Unity's engine: attributes (HideInInspector; SerializeField marks private fields that
// Instantiate copies, as Unity's serializer does).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
