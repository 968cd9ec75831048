/*
 * Main lobby screen built on BaseLobbyScr. Initialize finds the MainScr node, creates a
 * MainLobbyContents for the HUD under it, and looks up the character sprite and message label.
 * OnUpdate refreshes the ticket display from the lobby UI's remaining time, and SetShow and
 * SetHide toggle the whole node. ChangeMainCharImg shows the image and localized lobby message of
 * a party member picked at random.
 */
using UnityEngine;
using System;

public class MainLobbyScr : BaseLobbyScr
{
#region _PrivateVariables_
	private const string MAIN_SCR_NODE			= "MainScr";
	private const string SPR_CHAR_IMAGE			= "LobbyCharImg";
	private const string LB_MESSAGE				= "lbMsg";
#endregion
#region _PrivateMembers_
	private Transform  				_UIRoot;
	private MainLobbyContents		_Contents;
	private UISprite				_sprCharImg;
	private UILabel					_lbMessage;
#endregion
	public override void Initialize()
	{
		//--- UI Root Node
		GameObject mainScrRoot = GameObject.Find( MAIN_SCR_NODE );
		// GameObject.Find only finds active objects, so MainScr must be active when Initialize
		// runs.
		_UIRoot				   = mainScrRoot.transform;

		//--- Contents
		_Contents 			   = new MainLobbyContents();
		_Contents.Initialize( _UIRoot );

		//--- MainChar
		_sprCharImg			= cNGUIUtil.FindAndGetUISpriteComponent( _UIRoot, SPR_CHAR_IMAGE );
		_lbMessage			= cNGUIUtil.FindAndGetUILabelComponent( _UIRoot, LB_MESSAGE );
	}

	public override void OnUpdate()
	{
		_Contents.UpdateTicketInfo( UIManager.GetLobbyUI()._TicketAddRemainTime );
	}

	public override void Release()
	{
		// After Release, OnUpdate and UpdateAccountInfo would reach a null _Contents, so the
		// screen must not be updated again until Initialize runs.
		_Contents = null;
		_UIRoot   = null;
	}
	
	public override void SetShow()
	{
		_UIRoot.gameObject.SetActive( true );
	}

	public override void SetHide()
	{
		_UIRoot.gameObject.SetActive( false );
	}

	public override void OnBackPressed()
	{

	}

	public override void UpdateAccountInfo()
	{
		_Contents.UpdateAccountInfo();
	}

	///Merchant Image
	public void ChangeMainCharImg()
	{
		AccountDataEntity AccData = cXMLUtil.GetAccountData();
		
		// Random.Range with int arguments excludes the maximum, so the value is 0 to 5. A value
		// that matches none of the five cases, or a slot whose stored ID is -1, leaves the image
		// and message unchanged.
		ePARTY_SLOT Slot  		= (ePARTY_SLOT)UnityEngine.Random.Range( 0, 6 );
		int FighterIndex 		= -1;
		switch(Slot)
		{
			case ePARTY_SLOT.Slot1:
				FighterIndex = AccData._CharID1;
			break;
			case ePARTY_SLOT.Slot2:
				FighterIndex = AccData._CharID2;
			break;
			case ePARTY_SLOT.Slot3:
				FighterIndex = AccData._CharID3;
			break;
			case ePARTY_SLOT.Slot4:
				FighterIndex = AccData._CharID4;
			break;
			case ePARTY_SLOT.Slot5:
				FighterIndex = AccData._CharID5;
			break;
		}

		if(FighterIndex == -1)
			return;

		PlayerCharDataEntity PlayerData   			   = cXMLUtil.GetFighterDataByFighterIndex(FighterIndex);
		XMLFighterPrefabListDataSetEntity PrefabData   = cXMLUtil.GetXMLFighterPrefabData( PlayerData._FighterID );
		cNGUIUtil.ChangeSprite( _sprCharImg, PrefabData.Str_MainLobbyImg, null );

		XMLFighterGameDirectorListDataSetEntity MsgData = cXMLUtil.GetXMLFighterDirectorData( PlayerData._FighterID );
		string Msg = cUtility.GetLocalizedString(MsgData.Str_LobbyMsgE, MsgData.Str_LobbyMsgK, MsgData.Str_LobbyMsgC);
		_lbMessage.text = cUtility.CheckNewLineCodeBuild( Msg );
	}
}
