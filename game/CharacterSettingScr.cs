/*
 * Screen wrapper that finds the CharacterSetting node and hands it to a CharacterSettingContents.
 * It shows or hides the screen by toggling that node's active state, and each update refreshes the
 * ticket display.
 */
using UnityEngine;

public class CharacterSettingScr : BaseLobbyScr
{
	const string CHAR_SETTING_SCR_NODE = @"CharacterSetting";

	public CharacterSettingContents _Contents;
	Transform _UIRoot;

	public CharacterSettingScr() : base()
	{
	}

	public override void	Initialize()
	{
		// GameObject.Find only finds active objects, so the node must be active when this runs.
		// SetHide deactivates it afterwards.
		_UIRoot = GameObject.Find(CHAR_SETTING_SCR_NODE).transform;

		_Contents = new CharacterSettingContents();
		_Contents.Initialize(_UIRoot);

		SetHide();
	}

	public override void	OnUpdate()
	{
		_Contents.UpdateTicketInfo(UIManager.GetLobbyUI()._TicketAddRemainTime);
	}

	public override void	Release()
	{
		_Contents = null;
		_UIRoot = null;
	}

	public override void	SetShow()
	{
		_UIRoot.gameObject.SetActive(true);
	}

	public override void	SetHide()
	{
		_UIRoot.gameObject.SetActive(false);
	}

	public override void	OnBackPressed()
	{
	}

	public override void UpdateAccountInfo()
	{
		_Contents.UpdateAccountInfo();
	}

}//public class CharacterSettingScr : BaseLobbyScr
