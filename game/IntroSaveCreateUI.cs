using UnityEngine;

/// <summary>
/// Account creation screen of the intro: a nickname field with OK and Cancel. It also sets every
/// text of the XMLUI_IntroStringData table under the intro anchor.
/// </summary>
public class IntroSaveCreateUI
{
	// 계정 생성 화면 노드
	private const string ACCOUNT_SCREEN_ROOT		= "AccountCreate";
	// 닉네임 입력 라벨 (입력된 글자가 이 라벨의 text에 들어온다)
	private const string LB_NICK_NAME				= "lbNickName";

	#region Member Variables
	private IntroUIRoot				_Owner;
	private Transform				_AnchorTrans;
	private Transform				_ScreenRoot;
	private UILabel					_NickNameLabel;

	// Intro texts are only used here, so the table is loaded here instead of in XMLLoadManager.
	private XMLUI_IntroStringData	_IntroString;
	#endregion


	public void Initialize(IntroUIRoot owner, Transform anchor)
	{
		_Owner = owner;
		_AnchorTrans = anchor;

		_ScreenRoot = _AnchorTrans.FindObjectByName(ACCOUNT_SCREEN_ROOT);
		_NickNameLabel = _ScreenRoot.FindAndGetUILabelComponent(LB_NICK_NAME);

		_IntroString = new XMLUI_IntroStringData();
		_IntroString.Load();

		CloseScreen();
	}


	#region Public Methods
	public void ShowScreen()
	{
		_ScreenRoot.gameObject.SetActive(true);
	}

	public void CloseScreen()
	{
		_ScreenRoot.gameObject.SetActive(false);
	}

	/// <summary>
	/// Checks the nickname (not empty, length within the game setting, no space or quote), then
	/// writes a new save with it and moves on to the lobby. A bad nickname only shows a message.
	/// </summary>
	public void TrySaveAccount()
	{
		string NickName = _NickNameLabel.text;
		XMLGameSettingDataSetEntity Setting = cXMLUtil.GetGameSetting();

		if (string.IsNullOrEmpty(NickName))
		{
			ShowMessagePopup(eNET_MESSAGE_TYPE.NickMustInput);
			return;
		}

		if (NickName.Length < Setting.i_MinNickLength || Setting.i_MaxNickLength < NickName.Length)
		{
			ShowMessagePopup(eNET_MESSAGE_TYPE.NickLength);
			return;
		}

		if (false == cUtility.IsValidIDString(NickName))
		{
			ShowMessagePopup(eNET_MESSAGE_TYPE.UserNameInvalid);
			return;
		}

		XMLLoadManager.s_Instance.CreateNewSaveData(NickName);
		_Owner.LobbySceneChange();
	}

	/// <summary>
	/// Each row names a node under the anchor; an empty label name means the node itself holds the
	/// UILabel, otherwise it is a child label. A missing node or label throws.
	/// </summary>
	public void InitLocalizedUITexts()
	{
		XMLUI_IntroStringDataDataSetEntity[] Entities = _IntroString.GetArray();

		Transform Node;
		UILabel TargetLabel;
		foreach (XMLUI_IntroStringDataDataSetEntity aEntity in Entities)
		{
			Node = _AnchorTrans.FindObjectByName(aEntity.Str_TagetNode_Name);

			if (cUtility.IsEmptyXMLString(aEntity.Str_Label_Name))
			{
				TargetLabel = Node.GetComponent<UILabel>();
			}
			else
			{
				TargetLabel = Node.FindAndGetUILabelComponent(aEntity.Str_Label_Name);
			}

			TargetLabel.text = GetIntroLocalizedString(aEntity.Str_TextE, aEntity.Str_TextK, aEntity.Str_TextC).CheckNewLineCodeBuild();
		}
	}
	#endregion


	#region Private Methods
	/// <summary>
	/// Same choice as IntroUIRoot.OnChangedLanguage: the saved option once an account exists,
	/// otherwise the device language. cUtility.GetLocalizedString cannot be used here because it
	/// reads the save data, which does not exist while this screen is needed.
	/// </summary>
	private string GetIntroLocalizedString(string Eng, string Kor, string Chinese)
	{
		eLanguage eLang = eLanguage.Kor;
		if (null == XMLLoadManager.s_Instance._GameSaveData)
		{
			if (Application.systemLanguage != SystemLanguage.Korean)
				eLang = eLanguage.Eng;
		}
		else
		{
			eLang = cXMLUtil.GetGameOption()._eLang;
		}

		switch (eLang)
		{
			case eLanguage.Kor:
				return Kor;
			case eLanguage.China:
				return Chinese;
		}
		return Eng;
	}

	/// <summary>
	/// PopupMessageStrings reads its button captions by the saved language, which throws before an
	/// account exists. So the OK caption is given here and the captions are dropped again after
	/// Setup, letting the first popup in the lobby load them as usual.
	/// </summary>
	private void ShowMessagePopup(eNET_MESSAGE_TYPE eMsg)
	{
		XMLUI_PopupStringDataDataSetEntity OKEntity = XMLLoadManager.s_Instance._PopupUIStringData.GetEntityDataByKey((int)ePOPUP_IDS.OK);
		SimplePopup.s_PopupStringDatas = new PopupMessageStrings();
		SimplePopup.s_PopupStringDatas._OKText = GetIntroLocalizedString(OKEntity.Str_TextE, OKEntity.Str_TextK, OKEntity.Str_TextC);

		SimplePopup.ReCreateInstance(_AnchorTrans);
		SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eMsg), true);
		SimplePopup.s_Instance._CallbackOneBtnHandler = delegate() {
				SimplePopup.ReleaseInstance();
			};

		SimplePopup.s_PopupStringDatas = null;
	}
	#endregion
}
