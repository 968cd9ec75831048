/*
 * Shows the PVP battle result window, with one panel per party slot showing each fighter's level,
 * experience bar and a gain of 0. Initialize instantiates the same result prefab path as the PVE
 * window and caches the outcome labels, panel template and gold label. It wires only the exit
 * button, disables retry and next, and then closes the window. WindowOpen fills in the gold and
 * the outcome and builds the panels; nothing animates afterwards, so OnUpdate does nothing beyond
 * its open check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVPBattleResultUI : BaseBattleResultUI
{
	private const string PVE_RESULT_UI_PREFAB_PATH		= "NGUIRes/BattleUISets/HUDGameResult";

	private const string UI_LABEL_NAME = "Label";
	private const string GAME_RESULT_WIN_NODE_NAME ="txtWin";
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
	UILabel		_lbRewardGold;
	int			_ExpGain;
	bool		_IsOpenWindow;

	/// <summary>
	/// Per-slot widgets plus the level and experience they display. There is no remainder or pause
	/// state, because the bars never animate.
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
	}
	
	/// <summary>
	/// Each SettingFigherUI call appends five more entries.
	/// </summary>
	List<FighterResultUIData> _vecFighterResultUI = new List<FighterResultUIData>(); 
	
	public override void Initialize()
	{
		var obj = Resources.Load( PVE_RESULT_UI_PREFAB_PATH ) as GameObject;
		_GameResultNode = UnityEngine.Object.Instantiate( obj ).transform;
		
		// SettingNode relies on GameObject.Find, which only finds active objects, so it runs
		// before WindowClose hides the instance.
		SetParentNode();
		SettingNode();
		PreCacheResultUI();
		
		SetButtonMessageEvent( _GameResultNode, BTN_EXIT_NAME, "OnGameResultOKClicked" );
		// Only the exit button gets a click message; retry and next are disabled.
		SetButtonDisable( _GameResultNode, BTN_RETRY_NAME );
		SetButtonDisable( _GameResultNode, BTN_NEXT_NAME );
		
		WindowClose();
	}
	//--------------------------------------------------------------------
	public override void OnUpdate()
	{
		if ( _IsOpenWindow == false )
			return;
	}
		
	public override void WindowOpen( eTEAM eWiner, int ExpGain, int Gold )
	{
		// The ExpGain argument is not used; _ExpGain is set to 0 before SettingFigherUI copies it
		// into each panel's label.
		_ExpGain = 0;
		
		_GameResultNode.gameObject.SetActive(true);
		_lbRewardGold.text = Gold.ToString();
		
		ShowResult( eWiner );
		SettingFigherUI();

		_IsOpenWindow = true;
	}
	
	public override void WindowClose()
	{
		_IsOpenWindow = false;

		_GameResultNode.gameObject.SetActive(false);
	}
	
	private void SettingNode()
	{
		_GameResultNodeWin = GameObject.Find( GAME_RESULT_WIN_NODE_NAME ).transform;
		_GameResultNodeLose = GameObject.Find( GAME_RESULT_LOSE_NODE_NAME ).transform;
		_GameResultNodeWin.gameObject.SetActive( false );
		_GameResultNodeLose.gameObject.SetActive( false );
	}
	
	private void PreCacheResultUI()
	{
		_CharResultUI = cUtility.FindObjectByName( _GameResultNode, CHAR_RESULT_UI_NODE_NAME ).gameObject;
		_CharResultUI.gameObject.SetActive( false );
		Transform t = cUtility.FindObjectByName( _GameResultNode, GOLD_LABEL_NODE_NAME );
		_lbRewardGold = cNGUIUtil.FindAndGetUILabelComponent( t, UI_LABEL_NAME );
	}
	
	/// <summary>
	/// Team A shows the win label and team B the lose label; any other value shows neither. The
	/// next button is not touched here.
	/// </summary>
	private void ShowResult( eTEAM eWiner )
	{
		if( eWiner == eTEAM.A )
		{
			_GameResultNodeWin.gameObject.SetActive(true);
		}
		else if( eWiner == eTEAM.B )
		{
			_GameResultNodeLose.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Builds five panels from the template, one under each CharFrame_1 to CharFrame_5 node, with
	/// loop index i used as party slot i.
	/// </summary>
	public void SettingFigherUI(int UseDeck = 0)
	{
		for( int i = 0; i < 5; ++i )
		{
			string objName = string.Format( CHAR_RESULT_FRAME_FORMAT, ( i + 1 ).ToString() );
			Transform tParent = cUtility.FindObjectByName( _GameResultNode, objName );
			
			GameObject FighterResultUI = UnityEngine.Object.Instantiate( _CharResultUI );
			FighterResultUI.SetActive( true );
			// Local position, rotation and scale are reset after reparenting, so each copy lines
			// up with its frame.
			FighterResultUI.transform.parent = tParent;
			FighterResultUI.transform.localPosition = Vector3.zero;
			FighterResultUI.transform.localRotation = Quaternion.identity;
			FighterResultUI.transform.localScale = Vector3.one;
			
			FighterResultUIData uiData = new FighterResultUIData();
			
			Transform t = cUtility.FindObjectByName( FighterResultUI.transform, EXP_BAR_NAME );
			uiData._ExpBar = t.GetComponent<UISlider>();
			uiData._ExpGain = cNGUIUtil.FindAndGetUILabelComponent( FighterResultUI.transform, EXP_GAIN_NAME );
			uiData._Level = cNGUIUtil.FindAndGetUILabelComponent( FighterResultUI.transform, LEVEL_NAME );
			uiData._CharIcon = FighterResultUI.GetComponent<UISprite>();
			
			_vecFighterResultUI.Add( uiData );
			
			SetFighterIconExpProgress( (eDECK_SLOT)UseDeck, (ePARTY_SLOT)i, uiData );
		}
	}
	
	/// <summary>
	/// Reads the fighter ID from the account's party slot. An ID of -1, the starting value and the
	/// result for any unmatched slot, hides the whole panel, because the icon sprite sits on its
	/// root.
	/// </summary>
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
		
		if( fighterID == -1 )
		{
			UIData._CharIcon.gameObject.SetActive( false );
			return;
		}
		
		UIData._TargetChar = cXMLUtil.GetFighterDataByFighterIndex( fighterID );
		UIData._CurLevel = UIData._TargetChar._Level;
		UIData._CurExp = UIData._TargetChar._CurExp;
		// The bar ratio is stored experience over the next level's cost for the fighter's grade;
		// for example, 40 of 200 shows 0.2.
		UIData._NextLevelExp = cXMLUtil.GetFighterLevelupExp( UIData._CurLevel + 1, UIData._TargetChar._Grade );
		UIData._Level.text = UIData._CurLevel.ToString();
		UIData._ExpBar.value = ( UIData._CurExp / UIData._NextLevelExp );
		UIData._ExpGain.text = _ExpGain.ToString();
		
		// The icon sprite name comes from the prefab data for the fighter's ID.
		XMLFighterPrefabListDataSetEntity XMLPrefab = cXMLUtil.GetXMLFighterPrefabData(UIData._TargetChar._FighterID);
		cNGUIUtil.ChangeSprite( UIData._CharIcon, XMLPrefab.Str_IconName );
	}
}
