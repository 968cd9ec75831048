// Stand-in for NGUI's UIGrid (NGUI 3.x): lays children out in cells. The game reads only the
// cell size.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
}
