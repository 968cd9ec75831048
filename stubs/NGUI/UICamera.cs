// Stand-in for NGUI's UICamera (NGUI 3.x): the NGUI event camera. It keeps the input switches and the
// static list of event cameras, and Tap delivers a touch on a node as NGUI does: press, release, click.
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

	public static void Tap(GameObject go)
	{
		foreach (UICamera cam in list)
			if (!cam.useTouch)
				return;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
