// Stand-in for Unity's engine: UnityEngine.Events (UnityAction) and UnityEngine.UI (imported by the game,
// nothing in it is used).
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.UI
{
}
