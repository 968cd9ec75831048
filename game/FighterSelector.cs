/*
 * Builds the row of five fighter slots from the account's character list and tracks which slot is
 * selected. Initialize clones a hidden icon template into each slot. For each slot it caches the
 * saved fighter data together with its stat, message and icon table entries. Selecting a slot, by
 * number or by the clicked node's name, moves a marker onto it and fills the name and description
 * labels. It then returns the slot's cached data for other panels to use.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-slot cache: the slot's transform, the saved fighter record, and the table entries looked up
/// by its _FighterID.
/// </summary>
public class FighterSelectUIData
{
	public Transform			SlotTrans;
	public PlayerCharDataEntity	SavedCharData;
	public XMLFighterStatListDataSetEntity 	StatData;
	public XMLFighterGameDirectorListDataSetEntity 	MsgData;


	public FighterSelectUIData()
	{
		
	}
}

public class FighterSelector
{
	const string		DIALOG_ROOT_NAME		=	@"Frame_01";	
	const string		FIGHTER_SLOT_STRING		=	@"CharSlot_";

	const string		FIGHTER_ICON_INSTANCE_NAME	=	@"Img_Char";
	const string		FIGHTER_SELECT_MARKER		=	@"Frame_CharSelect";


	const string		LB_CHAR_NAME		=	@"Txt_CharName"; 
	const string		LB_CHAR_DESC		=	@"Txt_CharInfo";
		
	Transform		_Root;

	GameObject _FighterIconInst; 
	FighterSelectUIData		_SelectedData; 

	Transform _SelectMarker;

	UILabel _lbCharDesc;
	UILabel _lbCharName;
	
	Dictionary<int , FighterSelectUIData>	_mapFighter 	= new Dictionary<int, FighterSelectUIData>();
	public FighterSelector()
	{
	}

	public void Initialize(Transform Root)
	{
		_Root = cUtility.FindObjectByName(Root , DIALOG_ROOT_NAME);

		_FighterIconInst = cUtility.FindObjectByName(_Root, FIGHTER_ICON_INSTANCE_NAME).gameObject;
		// The template stays hidden and serves only as the source for the clones made below.
		_FighterIconInst.SetActive(false);

		AccountDataEntity account = cXMLUtil.GetAccountData();

		PrecacheFighterSelectIcon(0 , account._CharID1);
		PrecacheFighterSelectIcon(1 , account._CharID2);
		PrecacheFighterSelectIcon(2 , account._CharID3);
		PrecacheFighterSelectIcon(3 , account._CharID4);
		PrecacheFighterSelectIcon(4 , account._CharID5);

		_SelectMarker = cUtility.FindObjectByName(_Root , FIGHTER_SELECT_MARKER);

		_lbCharDesc = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_CHAR_DESC);
		_lbCharName = cNGUIUtil.FindAndGetUILabelComponent(_Root , LB_CHAR_NAME);
	}


	/// <summary>
	/// Slot node names are 1-based, while map keys are 0-based. Example: CharSlot_3 loses its
	/// 9-character prefix to leave 3, which becomes key 2. A non-numeric suffix makes int.Parse
	/// throw.
	/// </summary>
	public FighterSelectUIData TrySelectFighter (string SlotName)
	{
		string Split = SlotName.Substring(FIGHTER_SLOT_STRING.Length);
		int SlotNum = int.Parse(Split) - 1;

		return TrySelectFighter(SlotNum);
	}

	public FighterSelectUIData TrySelectFighter (int SlotNum)
	{
		if( -1 >= SlotNum)
			return null;

		FighterSelectUIData Target;

		if( _mapFighter.TryGetValue(SlotNum , out Target) == false)
			return null;

		// Re-selecting the current slot returns null, so callers skip refreshing panels that
		// already show this fighter.
		if( _SelectedData == Target)
			return null;

		_SelectedData = Target;

		_SelectMarker.localPosition = _SelectedData.SlotTrans.localPosition;

		SetFighterInfo(Target);

		return Target;	
	}

	public int GetSelectedFighterListIndex()
	{
		if(_SelectedData == null)
			return -1;

		return _SelectedData.SavedCharData._ListIdx;
	}

	public FighterSelectUIData GetSelectedFighterUIData()
	{
		return _SelectedData;
	}

	void SetFighterInfo(FighterSelectUIData SelectData)
	{
        string Msg = cUtility.GetLocalizedString(SelectData.MsgData.Str_MsgDescE,
                                                SelectData.MsgData.Str_MsgDescK,
                                                SelectData.MsgData.Str_MsgDescC);

        _lbCharDesc.text = cUtility.CheckNewLineCodeBuild(Msg);

        _lbCharName.text = cUtility.GetLocalizedString(SelectData.StatData.Str_NameE ,
														SelectData.StatData.Str_NameK , 
														SelectData.StatData.Str_NameC);
	}

	void PrecacheFighterSelectIcon(int SlotNum , int CharListIndex)
	{
		// Clones inherit the template's inactive state, so each one is activated explicitly.
		GameObject CharInst = GameObject.Instantiate(_FighterIconInst);
		CharInst.SetActive(true);

		string SlotName = FIGHTER_SLOT_STRING + (SlotNum + 1).ToString();

		FighterSelectUIData NewSelectData = new FighterSelectUIData();
		NewSelectData.SavedCharData = cXMLUtil.GetFighterDataByFighterIndex(CharListIndex);
		NewSelectData.StatData = cXMLUtil.GetXMLFighterStatData(NewSelectData.SavedCharData._FighterID);
		NewSelectData.MsgData = cXMLUtil.GetXMLFighterDirectorData(NewSelectData.SavedCharData._FighterID);
		NewSelectData.SlotTrans = cUtility.FindObjectByName(_Root , SlotName);
		
		XMLFighterPrefabListDataSetEntity FighterPrefabData = cXMLUtil.GetXMLFighterPrefabData(NewSelectData.SavedCharData._FighterID);

		UISprite Sp = CharInst.GetComponent<UISprite>();
		cNGUIUtil.ChangeSprite(Sp , FighterPrefabData.Str_IconName, null);
		SetParentNode(Sp.transform , NewSelectData.SlotTrans);

		_mapFighter.Add(SlotNum , NewSelectData);
	}

	/// <summary>
	/// Zeroing the local position and setting a unit scale puts the icon at the slot's origin at
	/// the slot's own scale, whatever transform it had as a clone.
	/// </summary>
	void SetParentNode(Transform Child , Transform Parent)
	{
		Child.parent = Parent;
		Child.localPosition = Vector3.zero;
		Child.localScale = Vector3.one;
	}
	
}
