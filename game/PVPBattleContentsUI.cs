/*
 * PVP variant of the battle contents UI: it passes the PVP type to the base class and gives timer,
 * score and next-round notifications no effect.
 */
using UnityEngine;

public class PVPBattleContentsUI : BaseBattleContentsUI
{
	public PVPBattleContentsUI() : base(eCONTENT_UI_TYPE.PVP) {}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Release()
	{
		base.Release();
	}

	public override void OnGameTimerCountStart( float StartTime )
	{
	}

	public override void OnGameTimerCountStop( float EndedTime )
	{
	}

	public override void OnScoreUpdate( int ScoreVal )
	{
	}

	public override void SetNextRoundEngageState()
	{
	}
}
