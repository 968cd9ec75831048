/*
 * Builds the settings popup from a prefab under a given parent and loads the game options. It
 * wires the close, credit and community buttons and the BGM toggle with UIButtonMessage components
 * that message the lobby interaction object, whose callback delegates point back here. The BGM
 * toggle is seeded from the stored option. Each click swaps the checkmark and background nodes
 * and, when the value differs from the option, saves the options and starts or stops the lobby
 * music. Labels are filled from localized string rows during setup, and the popup starts hidden.
 */
using UnityEngine;


public class SettingDlg : BaseDialog
{
	private const string SETTING_DLG_PREFAB = "NGUIRes/Prefab/PopUp_Setting";
	
	private const string BGM_GROUP = "OptBGM";
	private const string BACKUP_GROUP = "OptBackup";
	
	private const string TGL_BTN = "Toggle";
	private const string TGL_BG = "Background";
	private const string TGL_CHECK = "Checkmark";
	
	private const string BTN_CLOSE = "Btn_Close";
	private const string BTN_CREDIT = "Btn_credit";
	private const string BTN_COMMUNITY = "Btn_homepage";
	
	/// <summary>
	/// Read once in Initialize; the BGM handler changes its _bBGMPlay before calling
	/// SaveGameOption.
	/// </summary>
	private GameOptionDataEntity	_Option;
	private Transform _Root;
	
	private UIToggle _tglBGMOpt;
	private Transform _BGMBtnBG;
	private Transform _BGMBtnCheckMark;
	
	/// <summary>
	/// Starts true so that the SetHide in Initialize passes its guard and hides the freshly created
	/// popup.
	/// </summary>
	public bool _IsShow = true;
	
	public override void SetShow()
	{
		if(false == _IsShow)
		{
			_Root.gameObject.SetActive(true);
			_IsShow = true;
		}
	}

	public override void SetHide()
	{
		if(true == _IsShow)
		{
			_Root.gameObject.SetActive(false);
			_IsShow = false;
		}
	}
	
	public void Initialize(Transform Root)
	{
		GameObject instGo = GameObject.Instantiate(Resources.Load(SETTING_DLG_PREFAB)) as GameObject;
		_Root = instGo.transform;
		_Root.parent = Root;
		_Root.localPosition = Vector3.zero;
		_Root.localScale = Vector3.one;
		
		// Loaded before PreCacheUIControls, which seeds the BGM toggle from it.
		_Option =  cXMLUtil.GetGameOption();
		
		SetCloseButtonEvent();
		
		PreCacheUIControls();
		
		InitLocalizedUITexts();
		
		SetHide();
		
		SetupGooglePlayGameSetting();
	}
	
	private void PreCacheUIControls()
	{
		var BGMGroup = cUtility.FindObjectByName(_Root, BGM_GROUP);
		
		_tglBGMOpt = cUtility.FindObjectByName(BGMGroup, TGL_BTN).GetComponent<UIToggle>();
		_BGMBtnBG = cUtility.FindObjectByName(_tglBGMOpt.transform, TGL_BG);
		_BGMBtnCheckMark = cUtility.FindObjectByName(_tglBGMOpt.transform, TGL_CHECK);
		
		// Because the toggle is seeded from the stored option, the OnBGMValueChange call below
		// finds no difference: it only syncs the checkmark and background, without saving or
		// touching the music.
		_tglBGMOpt.value = _Option._bBGMPlay;
		SetBGMButtonEvent(_tglBGMOpt.transform);
		
		OnBGMValueChange();
		OnPushValueChange();
	}
	
	private void SetupGooglePlayGameSetting()
	{
	}
	
	private bool CheckAuthSocial()
	{
		// On a failed authentication the callback shows a one-button popup; the method returns
		// Social.localUser.authenticated as read right after the Authenticate call.
		Social.localUser.Authenticate
		(
			( success ) =>
			{
				if(false == success)
				{
					SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
					SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(eNET_MESSAGE_TYPE.OnGooglePlayAuthFailed), true);
					SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
					{
						SimplePopup.ReleaseInstance();
					};
				}
			}
		);
		
		return Social.localUser.authenticated;
	}
	
	private void SetCloseButtonEvent()
	{
		var BtnClose = cUtility.FindObjectByName(_Root, BTN_CLOSE);
		
		UIButtonMessage btnMsg = BtnClose.gameObject.AddComponent<UIButtonMessage>();
		
		var LInter = LobbyUIInteraction.GetInteraction();
		
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingClose";
		// Close only hides the popup; the instance and its handlers stay in place for the next
		// SetShow.
		LInter.CallSettingClose = () =>
		{
			SetHide();
		};
		
		var BtnCredit = cUtility.FindObjectByName(_Root, BTN_CREDIT);
		btnMsg = BtnCredit.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingCredit";
		// Shows a one-button credit popup under the lobby anchor, which is released when OK is
		// pressed.
		LInter.CallSettingCredit = () =>
		{
			SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
			SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(eNET_MESSAGE_TYPE.Credit), true);
			SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
			{
				SimplePopup.ReleaseInstance();	
			};
		};
		
		var BtnHomePage = cUtility.FindObjectByName(_Root, BTN_COMMUNITY);
		btnMsg = BtnHomePage.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingCommunity";
		LInter.CallSettingCommunity = () =>
		{
			// The language is read from the current options at click time, not from the cached
			// _Option: Korean opens one page and every other language opens the other.
			if(cXMLUtil.GetGameOption()._eLang == eLanguage.Kor)
			{
				Application.OpenURL("http://cafe.example/studio-community/3");
			}
			else
			{
				Application.OpenURL("https://social.example/studio-page");
			}
		};
	}
		
	/// <summary>
	/// Both buttons route to CheckConfirm, each with its own warning message.
	/// </summary>
	private void SetBackupButtonEvents(Transform btnResotre, Transform btnBackup)
	{
		var LInter = LobbyUIInteraction.GetInteraction();
		
		UIButtonMessage btnMsg = btnResotre.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingResotreClick";

		LInter.CallSettingRestoreClick = () =>
		{
			CheckConfirm(eNET_MESSAGE_TYPE.SaveRestoreWarnning);
		};
		
		btnMsg = btnBackup.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingBackupClick";
		
		LInter.CallSettingBackupClick = () =>
		{
			CheckConfirm(eNET_MESSAGE_TYPE.SaveBackupWarnning);
		};
	}
	
	private void SetBGMButtonEvent(Transform tglBGM)
	{
		var LInter = LobbyUIInteraction.GetInteraction();
		
		UIButtonMessage btnMsg = tglBGM.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingBGMClick";
		
		LInter.CallSettingBGMClick = () =>
		{
			OnBGMValueChange();
		};
	}
	
	private void SetPushButtonEvent(Transform tglPush)
	{
		var LInter = LobbyUIInteraction.GetInteraction();
		
		UIButtonMessage btnMsg = tglPush.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnSettingPushClick";
		
		LInter.CallSettingPushClick = () =>
		{
			OnPushValueChange();
		};
	}
	
	private void OnBGMValueChange()
	{
		// When checked, the checkmark node is shown and the background node hidden; when
		// unchecked, the reverse, so exactly one of the two is active.
		if(true == _tglBGMOpt.value)
		{
			_BGMBtnCheckMark.gameObject.SetActive(true);
			_BGMBtnBG.gameObject.SetActive(false);
		}
		else
		{
			_BGMBtnCheckMark.gameObject.SetActive(false);
			_BGMBtnBG.gameObject.SetActive(true);
		}
		
		// Only a real change saves and touches the music. For example, switching from on to off
		// sets _bBGMPlay to false, saves, and stops the BGM, while a repeat call with the same
		// value only updates the visuals.
		if(_Option._bBGMPlay != _tglBGMOpt.value)
		{
			_Option._bBGMPlay = _tglBGMOpt.value;
			
			XMLLoadManager.s_Instance._GameSaveData.SaveGameOption(XMLLoadManager.VERSION_STR);
			
			if(_Option._bBGMPlay == true)
			{
				SoundManager.s_Inst.PlayBGM("Sound/LobbyBG", true);
			}
			else
			{
				SoundManager.s_Inst.StopBGM();
			}
		
		}
	}

	private void OnPushValueChange()
	{
	
	}
	
	private void CheckConfirm(eNET_MESSAGE_TYPE Msg)
	{
	}
		
	private void InitLocalizedUITexts()
	{
		// Each row names a target node; an empty label name means the UILabel is on that node,
		// otherwise it is looked up beneath it. The text is picked from three variants by
		// GetLocalizedString and passed through CheckNewLineCodeBuild.
		XMLUI_SettingDlgStringDataDataSetEntity[] StrData = XMLLoadManager.s_Instance._SettingDlgString.GetArray();

		foreach(XMLUI_SettingDlgStringDataDataSetEntity d in StrData)
		{
			Transform TargetNode = cUtility.FindObjectByName(_Root, d.Str_TagetNode_Name);
			UILabel label;

			if(cUtility.IsEmptyXMLString(d.Str_Label_Name))
			{
				label = TargetNode.GetComponent<UILabel>();
			}
			else
			{
				label = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, d.Str_Label_Name);
			}

			string message = cUtility.GetLocalizedString(d.Str_TextE, d.Str_TextK, d.Str_TextC);
			label.text = cUtility.CheckNewLineCodeBuild(message);
		}
	}
}
