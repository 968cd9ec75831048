/*
 * Receives lobby button events by method name and routes them. Handlers that take the pressed
 * GameObject call the lobby UI from UIManager directly, while parameterless handlers invoke public
 * CallBack fields that other lobby code assigns. The FUNC_ constants spell handler names so
 * buttons can be wired in code, as MainLobbyContents does with a UIButtonMessage that targets the
 * object found by GetInteraction. The play handlers check the stage selection, spend a ticket
 * through TicketTimerUpdator and record the game mode on StaticStageInfo, then save and switch to
 * the loading scene.
 */
using UnityEngine;

public class LobbyUIInteraction : MonoBehaviour {
	public delegate void CallBack();
	public delegate void CallBackObj(GameObject EventObj);

	/// <summary>
	/// Name of the scene object that GetInteraction looks up; that object must carry this
	/// component.
	/// </summary>
	public const string LOBBY_INTERACTION_NODE				= "UIInteraction";
	/// <summary>
	/// Each FUNC_ value must equal a handler method name below character for character, including
	/// the spelling of OnSettingResotreClick, because buttons reach the handler only through this
	/// string.
	/// </summary>
	public const string FUNC_SKILL_ENCHANT_CLICK			= "OnSkillEnchantClick";
	public const string FUNC_SKILL_ENCHANT_CLOSE			= "OnSkillEnchantClose";

	public const string FUNC_SETTING_CLOSE					= "OnSettingClose";
	public const string FUNC_SETTING_CREDIT					= "OnSettingCredit";
	public const string FUNC_SETTING_COMMUNITY				= "OnSettingCommunity";
	public const string FUNC_SETTING_RESTORE_CLICK			= "OnSettingResotreClick";
	public const string FUNC_SETTING_BACKUP_CLICK			= "OnSettingBackupClick";
	public const string FUNC_SETTING_BGM_CLICK				= "OnSettingBGMClick";
	public const string FUNC_SETTING_PUSH_CLICK				= "OnSettingPushClick";

	public const string FUNC_GOLD_PURCHASE_CLOSE_CLICK		= "OnGoldPurchaseCloseClick";
	public const string FUNC_GOLD_PURCHASE1_CLICK			= "OnGoldPurchase_01_Click";
	public const string FUNC_GOLD_PURCHASE2_CLICK			= "OnGoldPurchase_02_Click";
	public const string FUNC_GOLD_PURCHASE3_CLICK			= "OnGoldPurchase_03_Click";
	public const string FUNC_TICKET_ADVIEW1_CLICK			= "OnTicketPurchaseADView_01_Click";
	public const string FUNC_GOLD_ADVIEW2_CLICK				= "OnGoldPurchaseADView_02_Click";

	public const string FUNC_GUIDECLOSE_CLICK				= "OnGuideCloseClick";
	public const string FUNC_GUIDE_PREVPAGE_CLICK			= "OnGuidePrevPageClick";
	public const string FUNC_GUIDE_NEXTPAGE_CLICK			= "OnGuideNextPageClick";

	public const string FUNC_AD_APP_CLOSE					= "OnADAppCloseClick";
	public const string FUNC_AD_APP_CONTENTS_CLICK			= "OnADAppContentsClick";

	void Start()
	{
		// 로비 UI 생성. The loading scene waits until UIManager holds the lobby UI.
		UIManager.TryCreateLobby();
	}

#region _PublicMethod_
	#region InteractionCalback
	/// <summary>
	/// Every callback starts as an empty delegate, so a handler can invoke it before any screen has
	/// assigned one without a null check; assigning with = replaces the previous target.
	/// </summary>
	public CallBack			CallOnSkillEnchantClick             = delegate {};
	public CallBack			CallSkillEnchantClose               = delegate {};
	public CallBack			CallSettingClose                    = delegate {};
	public CallBack			CallSettingCredit                   = delegate {};
	public CallBack			CallSettingCommunity                = delegate {};
	public CallBack			CallSettingRestoreClick             = delegate {};
	public CallBack			CallSettingBackupClick              = delegate {};
	public CallBack			CallSettingBGMClick                 = delegate {};
	public CallBack			CallSettingPushClick                = delegate {};
	public CallBack			CallGoldPurchaseCloseClick          = delegate {};
	public CallBack			CallGoldPurchase1Click              = delegate {};
	public CallBack			CallGoldPurchase2Click              = delegate {};
	public CallBack			CallGoldPurchase3Click              = delegate {};
	public CallBack			CallTicketPurchaseADView1Click      = delegate {};
	public CallBack			CallGoldPurchaseADView2Click        = delegate {};
	public CallBack			CallGuideCloseClick                 = delegate {};
	public CallBack			CallGuidePrevPageClick              = delegate {};
	public CallBack			CallGuideNextPageClick              = delegate {};
	public CallBack			CallADAppCloseClick                 = delegate {};
	public CallBackObj		CallADAppContentsClick              = delegate {};
	#endregion

	/// <summary>
	/// Looks the node up by name on each call. GameObject.Find returns null when no active object
	/// has that name, and GetComponent is then called on null, so the node must exist and be
	/// active.
	/// </summary>
	public static LobbyUIInteraction GetInteraction()
	{
		GameObject ui = GameObject.Find( LOBBY_INTERACTION_NODE );
		return ( ui.GetComponent<LobbyUIInteraction>() );
	}
#endregion
#region _InteractionCallback_
	///기본 메뉴화면에 대한 터치 이벤트
	private void OnGameSetting( GameObject EventObj )
	{
		UIManager.GetLobbyUI()._SettingPopup.SetShow();
	}
	private void OnGuideShow( GameObject EventObj )
	{
		UIManager.GetLobbyUI()._GuideScr.SetShow();
	}
	private void OnCharacterSetting( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnCharacterSetting();
	}
	private void OnGamePlay( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnGamePlayModeSelect();
	}
	private void OnADAppClick( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnADAppClick();
	}

	private void OnBackMenuPressed( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnBackPressed();
	}

	///스테이지 셀렉트 화면에 대한 터치 이벤트
	private void OnPVESetting( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnStageSelectMenu();
	}
	private void OnStageSelect( GameObject EventObj )
	{
		// The button's object name is what identifies the chosen stage, so renaming stage buttons
		// in the scene changes the value passed on.
		UIManager.GetLobbyUI().OnStageSelect( EventObj.name );
	}
	/// <summary>
	/// The stage info is validated before the ticket is checked, so a stage error costs no ticket.
	/// </summary>
	private void PlayPVEMode( GameObject EventObj )
	{
		int select_Difficulty = 0;
		int select_Episode = 0;
		int select_Stage = 0;
		UIManager.GetLobbyUI().GetCurrentSelectStageInfo( out select_Episode, out select_Stage, out select_Difficulty ); 
		// -1 in any of the three outputs marks a part of the selection that has not been made; the
		// popup's OK button only releases the popup.
		if( (select_Difficulty == -1) || (select_Episode == -1) || (select_Stage == -1) )
		{
			SimplePopup.ReCreateInstance( UIManager.GetLobbyUI()._UIAnchorRootNode );
			SimplePopup.s_Instance.Setup( ePOPUP_TYPE.OK, NetMessageList.Get( eNET_MESSAGE_TYPE.PleaseSelectStage ), true );
			SimplePopup.s_Instance._CallbackOneBtnHandler = delegate() {
					SimplePopup.ReleaseInstance();
				};
			return;
		}

		// A true result has already taken one ticket from the account data; a false one has shown
		// its own popup, so nothing more is done here.
		if( !TicketTimerUpdator.CheckEnterGamePlayTicket() )
		{
			return;
		}
		
		StaticStageInfo.s_Inst._eGameMode = eGAME_MODE.PVE;
		
		// The selection is stored on the account so it can be read back later, then saved;
		// LoadGamePlayScene saves again, which also writes the spent ticket.
		AccountDataEntity acc = cXMLUtil.GetAccountData();
		acc._LastSelectDifficulty		= select_Difficulty;
		acc._LastSelectEpisode			= select_Episode;
		acc._LastSelectStage			= select_Stage;
		XMLLoadManager.s_Instance._GameSaveData.SaveAccount( XMLLoadManager.VERSION_STR );
		
		LoadGamePlayScene();
	}
	private void PlayPVPMode( GameObject EventObj )
	{
		// Unlike PVE there is no stage selection to check, so the ticket is spent at once; the
		// save in LoadGamePlayScene is what persists it.
		if( !TicketTimerUpdator.CheckEnterGamePlayTicket() )
		{
			return;
		}

		StaticStageInfo.s_Inst._eGameMode = eGAME_MODE.PVP;

		LoadGamePlayScene();
	}
	private void InfinityMode( GameObject EventObj )
	{
		// Only shows the not-ready message; no mode is set and no ticket is spent.
		SimplePopup.ReCreateInstance( UIManager.GetLobbyUI()._UIAnchorRootNode );
		SimplePopup.s_Instance.Setup( ePOPUP_TYPE.OK, NetMessageList.Get( eNET_MESSAGE_TYPE.ContentsNotReady ), true );
		SimplePopup.s_Instance._CallbackOneBtnHandler = delegate() {
				SimplePopup.ReleaseInstance();
			};
	}

	private void OnBackStageSelectMenu( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnBackStageSelectMenu();
	}
	private void OnNotReadyContents( GameObject EventObj )
	{
		UIManager.GetLobbyUI().ShowNotReadyContentsPopup();
	}

	///캐릭터 편성 화면에 대한 터치 이벤트
	private void OnCharacterSlotSelect( GameObject EventObj )
	{
		UIManager.GetLobbyUI().CharacterSelectEvent( EventObj.name );
	}

	private void OnItemEnchantPopup( GameObject EventObj )
	{
		UIManager.GetLobbyUI().ItemEnchantPopup( EventObj.name );
	}
	private void OnEnchantItemClicked( GameObject EventObj )
	{
		UIManager.GetLobbyUI().EnchantItem();
	}

	private void OnCloseItemEnchantPopup( GameObject EventObj )
	{
		UIManager.GetLobbyUI().CloseItemEnchantPopup();
	}

	private void OnSwitchFighterInfo( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnSwitchFighterInfo();
	}
	private void OnSkillInfoPressed( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnSkillInfoPress( EventObj );
	}
	private void OnSkillInfoReleased( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnSkillInfoRelease();
	}
	private void OnSkillLevelupClicked( GameObject EventObj )
	{
		UIManager.GetLobbyUI().OnSkillLevelupClicked( EventObj );
	}
	private void OnSkillEnchantClick()
	{
		CallOnSkillEnchantClick();
	}
	private void OnSkillEnchantClose()
	{
		CallSkillEnchantClose();
	}

///Game Setting Popup
	private void OnSettingClose()
	{
		CallSettingClose();
	}
	private void OnSettingCredit()
	{
		CallSettingCredit();
	}
	private void OnSettingCommunity()
	{
		CallSettingCommunity();
	}
	private void OnSettingResotreClick()
	{
		CallSettingRestoreClick();
	}
	private void OnSettingBackupClick()
	{
		CallSettingBackupClick();
	}
	private void OnSettingBGMClick()
	{
		CallSettingBGMClick();
	}
	private void OnSettingPushClick()
	{
		CallSettingPushClick();
	}

	///구매 다이얼로그 Open
	private void OnGoldMoreClick()
	{
		// The gold and ticket buttons open the same purchase dialog.
		UIManager.GetLobbyUI()._PurchaseDlg.SetShow();
	}
	private void OnTicketMoreClick()
	{
		UIManager.GetLobbyUI()._PurchaseDlg.SetShow();
	}

	///구매 다이얼로그에 대한 Callback
	private void OnGoldPurchaseCloseClick()
	{
		CallGoldPurchaseCloseClick();
	}
	private void OnGoldPurchase_01_Click()
	{
		CallGoldPurchase1Click();
	}
	private void OnGoldPurchase_02_Click()
	{
		CallGoldPurchase2Click();
	}
	private void OnGoldPurchase_03_Click()
	{
		CallGoldPurchase3Click();
	}
	private void OnTicketPurchaseADView_01_Click()
	{
		CallTicketPurchaseADView1Click();
	}
	private void OnGoldPurchaseADView_02_Click()
	{
		CallGoldPurchaseADView2Click();
	}

///Guide에 대한 Callback
	private void OnGuideCloseClick()
	{
		CallGuideCloseClick();
	}
	private void OnGuidePrevPageClick()
	{
		CallGuidePrevPageClick();
	}
	private void OnGuideNextPageClick()
	{
		CallGuideNextPageClick();
	}
	///Game AD App에 대한 Callback
	private void OnADAppCloseClick()
	{
		CallADAppCloseClick();
	}
	private void OnADAppContentsClick( GameObject EventObj )
	{
		// The only callback that forwards the pressed object, matching the CallBackObj field type.
		CallADAppContentsClick( EventObj );
	}
#endregion

	/// <summary>
	/// Shared by the PVE and PVP handlers after the game mode has been set.
	/// </summary>
	private static void LoadGamePlayScene()
	{
		// The target scene name is stored on the static StaticStageInfo instance before the
		// loading scene starts, so it is in place when that scene runs; both names must match
		// scenes in the build.
		XMLLoadManager.s_Instance._GameSaveData.SaveAccount( XMLLoadManager.VERSION_STR );
		StaticStageInfo.s_Inst._TargetSceneLoadName = "50.GameScene";
		Application.LoadLevel( "10.LoadingScene" );
	}
}
