/*
 * Shows the PVE battle result window and animates each party fighter's experience bar filling by
 * the gained amount. Initialize instantiates the result prefab, caches the win and lose labels,
 * the character panel template and the gold label, wires three buttons and then closes the window.
 * WindowOpen stores the gain, shows the outcome and builds one panel per party slot from account
 * and fighter data. While the window is open, OnUpdate feeds experience into each panel a frame at
 * a time, calls SetLevelupUpdate when a level's cost is met and pauses that panel briefly after
 * each level-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVEBattleResultUI : BaseBattleResultUI
{
	/// <summary>
	/// Seconds a panel stays paused after a level-up; OnUpdate skips that panel until Time.time
	/// passes the stored end time.
	/// </summary>
	private const float LEVEL_EVENT_COMPLETETIME = 0.3f;
	// 경험치 게이지 전체 연출이 일어나는 시간
	private const float EXP_GAIN_PROCESS_RATIO = 0.3f;
	private const string PVE_RESULT_UI_PREFAB_PATH		= "NGUIRes/BattleUISets/HUDGameResult";

	private const string UI_LABEL_NAME = "Label";
	private const string GAME_RESULT_WIN_NODE_NAME = "txtWin";
	private const string GAME_RESULT_LOSE_NODE_NAME = "txtLose";
	private const string EXP_GAIN_TEXT_FORMAT = "+{0}";
	private const string CHAR_RESULT_FRAME_FORMAT = "CharFrame_{0}";
	private const string CHAR_RESULT_UI_NODE_NAME = "ResultChar";
	private const string BTN_EXIT_NAME = "Btn_Camp";
	private const string BTN_RETRY_NAME = "Btn_Replay";
	private const string BTN_NEXT_NAME = "Btn_Next";
	private const string GOLD_LABEL_NODE_NAME = "Icon_Gold";
	private const string EXP_BAR_NAME = "ExpBar";
	private const string LEVEL_NAME = "TextLv";
	private const string EXP_GAIN_NAME = "OptainExp";

	GameObject	_CharResultUI;
	Transform	_GameResultNodeWin;
	Transform	_GameResultNodeLose;
	UIImageButton _btnNext;
	UILabel		_lbRewardGold;
	/// <summary>
	/// Total experience gained this battle. Each panel's remainder starts at this value, and the
	/// panel labels show how much of it has been applied so far.
	/// </summary>
	int			_ExpGain;
	/// <summary>
	/// Gates OnUpdate so the bars only animate between WindowOpen and WindowClose.
	/// </summary>
	bool		_IsOpenWindow;
	// 경험치 연출이 끝난지 계산해주는 변수
	private static float EXP_GAIN_PROCESS_MIN = 1.0f;

	/// <summary>
	/// Per-slot animation state: the level and experience as the bar currently shows them, the
	/// widgets to update, the experience still to apply, and the time a level-up pause ends (0 when
	/// not paused).
	/// </summary>
	public class FighterResultUIData
	{
		public PlayerCharDataEntity _TargetChar;
		public int _CurLevel;

		public float _CurExp;
		public float _NextLevelExp;

		public UISprite _CharIcon;
		public UILabel _Level;
		public UILabel _ExpGain;
		public UISlider _ExpBar;

		public float _ExpGainRemain;
		public float _NextLevelupEventEndTime;
	}

	/// <summary>
	/// One entry per built panel, appended by SettingFigherUI and walked every frame by OnUpdate.
	/// </summary>
	List<FighterResultUIData> _vecFighterResultUI = new List<FighterResultUIData>();
	
	public override void Initialize()
	{
		var obj = Resources.Load( PVE_RESULT_UI_PREFAB_PATH ) as GameObject;
		_GameResultNode = UnityEngine.Object.Instantiate( obj ).transform;

		SetParentNode();
		// SettingNode uses GameObject.Find, which only finds active objects, so it must run while
		// the fresh instance is still active, before WindowClose hides it.
		SettingNode();
		PreCacheResultUI();

		SetButtonMessageEvent( _GameResultNode, BTN_EXIT_NAME, "OnGameResultOKClicked" );
		SetButtonMessageEvent( _GameResultNode, BTN_RETRY_NAME, "OnGameResultRetryClicked" );
		SetButtonMessageEvent( _GameResultNode, BTN_NEXT_NAME, "OnGameResultNextClicked" );
		// The next button is cached so ShowResult can disable it on a loss.
		_btnNext = cUtility.FindObjectByName( _GameResultNode, BTN_NEXT_NAME ).GetComponent<UIImageButton>();

		WindowClose();
	}

	//--------------------------------------------------------------------
	public override void OnUpdate()
	{
		if ( _IsOpenWindow == false )
			return;

		foreach( FighterResultUIData data in _vecFighterResultUI )
		{
			// 레벨업 시 연출시간이 있어서 레벨 변경 처리 넘김
			if( data._NextLevelupEventEndTime != 0f )
			{
				// Once the pause has passed, the end time resets to 0 and filling resumes in the
				// same frame.
				if( Time.time > data._NextLevelupEventEndTime )
					data._NextLevelupEventEndTime = 0f;
				else
					continue;
			}
			
			if( 0f < data._ExpGainRemain )
			{
				// The step scales with the total gain, not the remainder: a gain of 100 at 60 fps
				// adds 100 * 0.3 / 60 = 0.5 per frame, so the fill takes about 3.3 seconds plus
				// any level-up pauses.
				float expGain = _ExpGain * ( EXP_GAIN_PROCESS_RATIO * Time.deltaTime );
				
				// When the remainder is at most EXP_GAIN_PROCESS_MIN, or smaller than the step,
				// the whole remainder is applied so it lands exactly on 0 instead of creeping down
				// by fractions.
				if( EXP_GAIN_PROCESS_MIN >= data._ExpGainRemain || expGain > data._ExpGainRemain )
				{
					expGain = data._ExpGainRemain;
				}

				// A non-positive cost marks the level cap: the rest of the gain is dropped, as in
				// FighterAI.UpdateExp.
				if( 0f >= data._NextLevelExp )
				{
					expGain = data._ExpGainRemain;
				}
				else if( data._NextLevelExp <= ( data._CurExp + expGain ) )
				{
					// Crossing the cost applies only what fills the bar, and the rest waits in the
					// remainder until after the pause. For example, at 90 of 100 with a step of
					// 15, 10 is applied and 5 stays queued for the next level.
					expGain = ( data._NextLevelExp - data._CurExp );
					SetLevelupUpdate( data );
				}
				else
				{
					data._CurExp += expGain;
					data._ExpBar.value = data._CurExp / data._NextLevelExp;
				}

				data._ExpGainRemain -= expGain;
				// The label shows the gain applied so far, the total minus the truncated
				// remainder: a total of 100 with 37.6 left shows +63.
				string strtemp = string.Format( EXP_GAIN_TEXT_FORMAT, _ExpGain - (int)data._ExpGainRemain );
				data._ExpGain.text = strtemp;
			}
		}
	}

	public override void WindowOpen( eTEAM eWiner, int ExpGain, int Gold )
	{
		// _ExpGain must be set before SettingFigherUI, which copies it into each panel's remainder
		// and label.
		_ExpGain = ExpGain;

		_GameResultNode.gameObject.SetActive( true );
		_lbRewardGold.text = Gold.ToString();

		ShowResult( eWiner );
		SettingFigherUI();

		_IsOpenWindow = true;
	}

	public override void WindowClose()
	{
		_IsOpenWindow = false;

		_GameResultNode.gameObject.SetActive( false );
	}

	/// <summary>
	/// Both outcome labels start hidden; ShowResult turns on at most one of them.
	/// </summary>
	private void SettingNode()
	{
		_GameResultNodeWin = GameObject.Find( GAME_RESULT_WIN_NODE_NAME ).transform;
		_GameResultNodeLose = GameObject.Find( GAME_RESULT_LOSE_NODE_NAME ).transform;

		_GameResultNodeWin.gameObject.SetActive( false );
		_GameResultNodeLose.gameObject.SetActive( false );
	}

	/// <summary>
	/// The panel template is hidden, so only the copies made by SettingFigherUI appear.
	/// </summary>
	private void PreCacheResultUI()
	{
		_CharResultUI = cUtility.FindObjectByName( _GameResultNode, CHAR_RESULT_UI_NODE_NAME ).gameObject;
		_CharResultUI.gameObject.SetActive( false );
		Transform t = cUtility.FindObjectByName( _GameResultNode, GOLD_LABEL_NODE_NAME );
		_lbRewardGold = cNGUIUtil.FindAndGetUILabelComponent( t, UI_LABEL_NAME );
	}

	private void ShowResult( eTEAM eWiner )
	{
		if( eWiner == eTEAM.A )
		{
			_GameResultNodeWin.gameObject.SetActive( true );
		}
		else
		if( eWiner == eTEAM.B )
		{
			_GameResultNodeLose.gameObject.SetActive( true );
			// A loss disables the next button's component, so the button no longer responds.
			_btnNext.enabled = false;
		}
		else
		{
		}
	}

	/// <summary>
	/// Builds five panels, one under each CharFrame_1 to CharFrame_5 node, with loop index i used
	/// as party slot i.
	/// </summary>
	public void SettingFigherUI(int UseDeck = 0)
	{
		for( int i = 0; i < 5; ++i )
		{
			string objName = string.Format( CHAR_RESULT_FRAME_FORMAT, ( i + 1 ).ToString() );
			Transform tParent = cUtility.FindObjectByName( _GameResultNode, objName );

			GameObject FighterResultUI = UnityEngine.Object.Instantiate( _CharResultUI );
			FighterResultUI.SetActive( true );
			// Position, rotation and scale are reset after reparenting, so each copy sits at its
			// frame's origin whatever the template's own transform was.
			FighterResultUI.transform.parent = tParent;
			FighterResultUI.transform.localPosition = Vector3.zero;
			FighterResultUI.transform.localRotation = Quaternion.identity;
			FighterResultUI.transform.localScale = Vector3.one;
			
			FighterResultUIData uiData = new FighterResultUIData();
			Transform t = null;

			t = cUtility.FindObjectByName( FighterResultUI.transform, EXP_BAR_NAME );
			uiData._ExpBar = t.GetComponent<UISlider>();
			uiData._ExpGain = cNGUIUtil.FindAndGetUILabelComponent( FighterResultUI.transform, EXP_GAIN_NAME );
			uiData._Level = cNGUIUtil.FindAndGetUILabelComponent( FighterResultUI.transform, LEVEL_NAME );
			uiData._CharIcon = FighterResultUI.GetComponent<UISprite>();
			
			_vecFighterResultUI.Add( uiData );

			SetFighterIconExpProgress( (eDECK_SLOT)UseDeck, (ePARTY_SLOT)i, uiData );
		}
	}
	
	private void SetFighterIconExpProgress( eDECK_SLOT UseDeck, ePARTY_SLOT eSlot, FighterResultUIData UIData )
	{
		AccountDataEntity accountData = cXMLUtil.GetAccountData();
		int fighterID = -1;

		switch( eSlot )
		{
		case ePARTY_SLOT.Slot1:
			fighterID = accountData._CharID1;
			break;
		case ePARTY_SLOT.Slot2:
			fighterID = accountData._CharID2;
			break;
		case ePARTY_SLOT.Slot3:
			fighterID = accountData._CharID3;
			break;
		case ePARTY_SLOT.Slot4:
			fighterID = accountData._CharID4;
			break;
		case ePARTY_SLOT.Slot5:
			fighterID = accountData._CharID5;
			break;
		}
		
		// An ID of -1 means an empty slot; it is also the result for any slot the switch misses.
		// The panel is hidden (the icon sprite is on its root), and its remainder stays 0, so
		// OnUpdate never animates it.
		if( fighterID == -1 )
		{
			UIData._CharIcon.gameObject.SetActive( false );
			return;
		}

		UIData._ExpGainRemain = _ExpGain;
		UIData._TargetChar = cXMLUtil.GetFighterDataByFighterIndex( fighterID );
		UIData._CurLevel = UIData._TargetChar._Level;
		UIData._CurExp = UIData._TargetChar._CurExp;
		// The bar starts at the fighter's stored experience divided by the cost of the next level
		// for its grade.
		UIData._NextLevelExp = cXMLUtil.GetFighterLevelupExp( UIData._CurLevel + 1, UIData._TargetChar._Grade );
		UIData._Level.text = UIData._CurLevel.ToString();
		UIData._ExpBar.value = ( UIData._CurExp / UIData._NextLevelExp );
		UIData._ExpGain.text = _ExpGain.ToString();

		XMLFighterPrefabListDataSetEntity XMLPrefab = cXMLUtil.GetXMLFighterPrefabData(UIData._TargetChar._FighterID);
		cNGUIUtil.ChangeSprite( UIData._CharIcon, XMLPrefab.Str_IconName );
	}

	/// <summary>
	/// Advances one level: it looks up the following level's cost, restarts experience at 0, shows
	/// the bar full during the pause, and ends the pause 0.3 seconds from now.
	/// </summary>
	private void SetLevelupUpdate( FighterResultUIData UIData )
	{
		UIData._CurLevel++;
		UIData._NextLevelExp = cXMLUtil.GetFighterLevelupExp( UIData._CurLevel + 1, UIData._TargetChar._Grade );
		UIData._CurExp = 0;
		UIData._Level.text = UIData._CurLevel.ToString();
		UIData._ExpBar.value = 1.0f;
		UIData._NextLevelupEventEndTime = LEVEL_EVENT_COMPLETETIME + Time.time;
	}
}
