/*
 * Holds a deck button, its toggle and its checkmark effect child found by name, and switches that
 * effect only when the requested state differs from the current one.
 */
using UnityEngine;

public class DeckButtonUIInfo
{
	public GameObject _Button;
	public UIToggle _Toggle;
	public GameObject _Effect;

	private const string EFFECT_NODE_NAME = "Checkmark_Effect";

	public void Initlaize( GameObject Button )
	{
		_Button = Button;
		_Toggle = Button.GetComponent<UIToggle>();
		_Effect = cUtility.FindObjectByName( Button.transform, EFFECT_NODE_NAME ).gameObject;
	}

	public void SetActiveEffect( bool IsActive )
	{
		if( IsActive == _Effect.activeSelf )
			return;

		_Effect.SetActive( IsActive );
	}
}
