// Stand-in for NGUI's UIImageButton (NGUI 3.x): a button that swaps sprites. Nothing is drawn;
// the game only switches it on and off through enabled.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
}
