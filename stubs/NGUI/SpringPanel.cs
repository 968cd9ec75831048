// Stand-in for NGUI's SpringPanel (NGUI 3.x): eases a dragged panel into place. Nothing here
// drags, so it never moves anything; the game reads only enabled (moving or not).
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
