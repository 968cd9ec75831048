// Stand-in for NGUI's UICamera (NGUI 3.x): the NGUI event camera. Taps are delivered by the host,
// so it only keeps the input switches and the static list of event cameras.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static public BetterList<UICamera> list = new BetterList<UICamera>();

	public bool useMouse = true;
	public bool useTouch = true;

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}
}
