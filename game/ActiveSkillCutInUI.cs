using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Active skill cut-in under "ActiveSkillCutIn": while the battle is frozen for a queued active
/// skill, the using team's banner ("CutIn_A" / "CutIn_B") blinks; when a player fighter's skill
/// really starts, its portrait ("SkillImg") slides across the screen.
/// </summary>
public class ActiveSkillCutInUI
{
	#region HiddenInEditor
	private const string CUTIN_ROOT = "ActiveSkillCutIn";
	private const string CUTIN_TEAM_A = "CutIn_A";
	private const string CUTIN_TEAM_B = "CutIn_B";
	private const string SKILL_IMG = "SkillImg";

	private const float CUTIN_BLINK_TIME = 0.2f;
	private const float SKILL_IMG_TWEEN_TIME = 0.8f;

	private static Vector3 SKILL_IMG_START_OFFSET = new Vector3( -800.0f, 0.0f, 0.0f );
	private static Vector3 SKILL_IMG_END_OFFSET = new Vector3( 800.0f, 0.0f, 0.0f );
	#endregion


	#region Member Variables
	private Transform _Root;
	private UISprite _CutInA;
	private UISprite _CutInB;
	private UISprite _SkillImg;
	private Vector3 _SkillImgPos;
	#endregion


	#region Methods
	public void Initialize()
	{
		_Root = GameObject.Find( CUTIN_ROOT ).transform;
		_CutInA = cNGUIUtil.FindAndGetUISpriteComponent( _Root, CUTIN_TEAM_A );
		_CutInB = cNGUIUtil.FindAndGetUISpriteComponent( _Root, CUTIN_TEAM_B );
		_SkillImg = cNGUIUtil.FindAndGetUISpriteComponent( _Root, SKILL_IMG );
		_SkillImgPos = _SkillImg.transform.localPosition;

		_CutInA.gameObject.SetActive( false );
		_CutInB.gameObject.SetActive( false );
		_SkillImg.gameObject.SetActive( false );
	}

	/// <summary>
	/// Time.timeScale is 0 during the cut-in, so the blink runs on real time.
	/// </summary>
	public void OnActiveSkillActivated( eTEAM eTeam )
	{
		UISprite CutIn = ( eTEAM.A == eTeam ) ? _CutInA : _CutInB;
		UISprite OtherCutIn = ( eTEAM.A == eTeam ) ? _CutInB : _CutInA;

		OtherCutIn.gameObject.SetActive( false );
		CutIn.gameObject.SetActive( true );

		CutIn.alpha = 0.0f;
		TweenAlpha Alpha = TweenAlpha.Begin( CutIn.gameObject, CUTIN_BLINK_TIME, 1.0f, 0.0f );
		Alpha.ignoreTimeScale = true;
	}

	// 스킬 컷인 이미지 깜빡이는 효과 감추기.
	public void SetStopTween()
	{
		StopTween( _CutInA );
		StopTween( _CutInB );
	}

	/// <summary>
	/// Slot is the player's team slot; the image ends off screen, so it needs no hiding afterwards.
	/// </summary>
	public void PlayerActiveSkillImageTween( int Slot )
	{
		List<BaseAI> vecFighters;
		UIManager.GetGameUI()._BattleDelegate.GetFighters( eTEAM.A, out vecFighters );

		foreach( BaseAI AI in vecFighters )
		{
			if( Slot != AI.GetIndexInTeam() )
				continue;

			FighterAI Fighter = AI as FighterAI;
			cNGUIUtil.ChangeSprite( _SkillImg, Fighter._PrefabTemplete.Str_Portrait_SpriteName );
			break;
		}

		_SkillImg.gameObject.SetActive( true );
		_SkillImg.transform.localPosition = _SkillImgPos + SKILL_IMG_START_OFFSET;
		cNGUIUtil.ApplyMoveTargetTween( _SkillImg.gameObject, SKILL_IMG_TWEEN_TIME, _SkillImgPos + SKILL_IMG_END_OFFSET );
	}

	//--------------------------------------------------------------------
	private void StopTween( UISprite CutIn )
	{
		TweenAlpha Alpha = CutIn.GetComponent<TweenAlpha>();
		if( null != Alpha )
		{
			Alpha.enabled = false;
		}

		CutIn.gameObject.SetActive( false );
	}
	#endregion
}
