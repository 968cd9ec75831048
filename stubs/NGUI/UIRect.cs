// Stand-in for NGUI's UIRect (NGUI 3.x): the common base of widgets and panels. Nothing is drawn;
// it keeps only the alpha that TweenAlpha drives.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}
