// Stand-in for NGUI's UIAnchor (NGUI 3.x): pins a node to a screen side. Nothing is laid out; the
// game only finds and destroys it.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
