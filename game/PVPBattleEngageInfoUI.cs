/*
 * Times the PVP engage display: OpenWindow starts a 1.5 second delay, and once the delay passes,
 * OnUpdate calls CloseWindow and notifies the game UI's battle delegate. The setup and round
 * methods do nothing.
 */
using UnityEngine;

public class PVPBattleEngageInfoUI : BaseBattleEngageInfoUI
{
	protected const float ENGAGE_INFO_SHOW_DELAY = 1.5f;

	private float _BattleEngageShowDelayTime;

	public PVPBattleEngageInfoUI()
	{
	}
	public override void Initialize()
	{
	}

	public override void OnUpdate()
	{
		// A value of 0 means no countdown is running. Resetting it to 0 lets the completion call
		// fire only once per OpenWindow.
		if( _BattleEngageShowDelayTime != 0.0f
			&& _BattleEngageShowDelayTime < Time.time )
		{
			_BattleEngageShowDelayTime = 0.0f;
			CloseWindow();
			UIManager.GetGameUI()._BattleDelegate.OnEngageUIShowCompleted();
		}
	}

	public override void SetupTeamData( eTEAM eTeam, object XMLPVUser ) {}
	public override void SetupTeamData( AccountDataEntity MyPVData ) {}
	public override void ShowRoundInfo( int Round ) {}

	public override void OpenWindow()
	{
		_BattleEngageShowDelayTime = Time.time + ENGAGE_INFO_SHOW_DELAY;
	}

	public override void CloseWindow()
	{
	}
	private void SetupUserInfo( Transform Root, string NickName, int iRankGrade )
	{

	}

	private void SetupFighterInfo( Transform Root, int SlotNum, int FighterID, int FighterLevel, int EnchantLv )
	{
	}
}
