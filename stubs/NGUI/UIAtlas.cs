// Stand-in for NGUI's UIAtlas (NGUI 3.x): a sprite atlas. The game only passes it around.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
