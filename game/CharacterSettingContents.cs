/*
 * Builds and drives the character-setting lobby panel: it finds a content root under the given
 * transform, wires the account labels and five sub-panels to it, and routes UI events to them.
 * Fighter selection is the hub: whichever fighter the selector reports is pushed into the
 * equipment, skill and two stat panels through one private step. Account labels are read fresh
 * from account data on each refresh rather than cached.
 */
using UnityEngine;

public class CharacterSettingContents
{
	const string CONTENT_ROOT_NODE_NAME = @"HUDContent";

	const string LB_GOLD_NAME = @"lbGold";
	const string LB_TICKET_NAME = @"lbTicket";

	const string LB_TICKET_TIMER = @"Lb_Timer";
	const string LB_USER_NAME = @"lbUserName";


	Transform _Root;
	
	FighterSelector _FighterSelector;
	FighterItemEquipments _FighterEquipments;

	SkillInfo _SkillInfo;
	
	FighterStatInfo _FighterStatInfoDlg;
	FighterStatDetialInfo _FighterStatDetailInfoDlg;

	ItemEnchantDlg _ItemEnchantDlg;

	UILabel _lbGold;
	UILabel _lbTicket;
	UILabel _lbTicketTimer;
	UILabel _lbUserName;

	public CharacterSettingContents() : base()
	{

	}


	/// <summary>
	/// Every sub-panel must be initialized before the last two calls, because UpdateAccountInfo
	/// forwards the selected fighter into the equipment, skill and stat panels. TrySelectFighter(0)
	/// picks the first slot; its return value is ignored because UpdateAccountInfo reads the
	/// selection back.
	/// </summary>
	public void Initialize(Transform Root)
	{
		_Root = cUtility.FindObjectByName(Root , CONTENT_ROOT_NODE_NAME);

		_lbGold = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_GOLD_NAME);
		_lbTicket = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_TICKET_NAME);
		_lbTicketTimer = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_TICKET_TIMER);

		_lbUserName = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_USER_NAME);

		_FighterSelector = new FighterSelector();
		_FighterSelector.Initialize(_Root);

		_FighterEquipments = new FighterItemEquipments();
		_FighterEquipments.Initialize(_Root);

		_ItemEnchantDlg = new ItemEnchantDlg();
		_ItemEnchantDlg.Initialize(_Root);


		_SkillInfo = new SkillInfo();
		_SkillInfo.Initialize(_Root);

		_FighterStatInfoDlg = new FighterStatInfo();
		_FighterStatInfoDlg.Initialize(_Root);		

		_FighterStatDetailInfoDlg = new FighterStatDetialInfo();
		_FighterStatDetailInfoDlg.Initialize(_Root);

		_FighterSelector.TrySelectFighter(0);
		UpdateAccountInfo();
	}

	/// <summary>
	/// The timer label is formatted from the lobby UI's _TicketAddRemainTime second count, and the
	/// ticket count is re-read from account data on every call.
	/// </summary>
	public void UpdateTicketInfo(int Remain)
	{
		AccountDataEntity account = cXMLUtil.GetAccountData();

		_lbTicketTimer.text = cUtility.GetTimeFormatStringBySecCount(UIManager.GetLobbyUI()._TicketAddRemainTime);
		_lbTicket.text = account._Tickets.ToString();
	}

	public void UpdateAccountInfo()
	{
		AccountDataEntity account = cXMLUtil.GetAccountData();
		_lbUserName.text = account._NickName;
		_lbGold.text = account._Gold.ToString();
		_lbTicket.text = account._Tickets.ToString();

		// Null when no slot is selected, in which case FighterSelectChange leaves the panels as
		// they are.
		FighterSelectUIData DefaultFighter = _FighterSelector.GetSelectedFighterUIData();

		FighterSelectChange(DefaultFighter);
	}

	public void TryChangeFighterInfo(string SlotName)
	{
		FighterSelectUIData TargetFighter = _FighterSelector.TrySelectFighter(SlotName);
		FighterSelectChange(TargetFighter);
	}

	/// <summary>
	/// Name is the clicked equipment node's name. An unrecognised name gives an item index of -1,
	/// and having no selection gives a fighter index of -1.
	/// </summary>
	public void ItemEnchantPopup(string Name)
	{
		int ItemIndex = _FighterEquipments.GetItemIDByNodeName(Name);
		int FighterIndex = _FighterSelector.GetSelectedFighterListIndex();

		_ItemEnchantDlg.OnEnchantPopup(FighterIndex , ItemIndex);
	}

	public void TryItemEnchant()
	{
		_ItemEnchantDlg.OnTryEnchantItem();
	}

	public void CloseItemEnchantPopup()
	{
		_ItemEnchantDlg.SetHide();
	}

	/// <summary>
	/// The summary and detail stat dialogs are kept mutually exclusive. The summary dialog's
	/// visibility flag decides which one is shown next.
	/// </summary>
	public void OnSwitchFighterInfo()
	{
		if(_FighterStatInfoDlg._IsShow == true)
		{
			_FighterStatInfoDlg.SetHide();
			_FighterStatDetailInfoDlg.SetShow();
		}
		else
		{
			_FighterStatInfoDlg.SetShow();
			_FighterStatDetailInfoDlg.SetHide();
		}
	}

	public void OnSkillInfoPressed(GameObject EventObj)
	{
		_SkillInfo.SetShowSkillDesc(EventObj);
	}

	public void OnSkillInfoReleased()
	{
		_SkillInfo.SetHideSkillDesc();
	}

	public void OnSkillLevelupClicked(GameObject EventObj)
	{
		_SkillInfo.TryEnchantSkillLevel(EventObj);
	}


	/// <summary>
	/// Null comes from a refused or absent selection, so the panels keep showing the previous
	/// fighter.
	/// </summary>
	private void FighterSelectChange(FighterSelectUIData SelectedFighterData)
	{
		if(SelectedFighterData == null)
			return;

		_FighterEquipments.OnChagnedCharacter(SelectedFighterData.SavedCharData);
		_SkillInfo.OnSelectChangedFighter(SelectedFighterData.SavedCharData);

		// A LobbyFighter is built from the saved data, and its _StatData feeds both stat dialogs,
		// so they show the same figures.
		LobbyFighter LF = new LobbyFighter();
		LF.Initialize(SelectedFighterData.SavedCharData);

		string Name = cUtility.GetLocalizedString(SelectedFighterData.StatData.Str_NameE ,
													SelectedFighterData.StatData.Str_NameK ,
													SelectedFighterData.StatData.Str_NameC);

		_FighterStatInfoDlg.RefreshFighterStat(Name , 
												SelectedFighterData.SavedCharData._CurExp , 
												SelectedFighterData.SavedCharData._Level , 
												SelectedFighterData.SavedCharData._Grade , 
												LF._StatData);

		_FighterStatDetailInfoDlg.RefreshFighterStat(LF._StatData);

	}
}
