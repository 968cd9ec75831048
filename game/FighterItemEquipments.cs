/*
 * Shows the four equipped item slots (weapon, body, boots, accessory) of the current fighter. Each
 * slot's icon sprite and name label are looked up once into a map keyed by part.
 * OnChagnedCharacter fills them from the fighter's saved item indices. It also remembers that
 * fighter, so a clicked slot's node name can be turned back into its item index.
 */
using UnityEngine;
using System.Collections.Generic;

public class FighterItemEquipments
{
	const string		ITEM_EQUIPMENT_DLG_ROOT		=	@"Frame_02";
	const string		ITEM_WEAPON					=	@"Btn_Weapon";
	const string		ITEM_BODY						=	@"Btn_Armor";
	const string		ITEM_BOOTS					=	@"Btn_Boots";
	const string		ITEM_ACC						=	@"Btn_Accessory";
	const string		ITEM_ABILITY					=	@"";

	const string		ITEM_ICON_IMAGE_NAME		=	@"Background";
	const string		ITEM_ICON_LABLE_NAME		=	@"Label";

	Transform		_Root;
	
	PlayerCharDataEntity 	_CurrCharData;

	/// <summary>
	/// Holds only the parts precached in Initialize. Ability has no entry, so ChangeItemInfo
	/// ignores it.
	/// </summary>
	Dictionary<eITEM_PARTS , FighterItemPartsUIData>		_mapParts = new Dictionary<eITEM_PARTS, FighterItemPartsUIData>();

	public FighterItemEquipments()
	{
	}

	public void Initialize(Transform Root)
	{
		_Root = cUtility.FindObjectByName(Root , ITEM_EQUIPMENT_DLG_ROOT);

		PrecacheItempartsUI(eITEM_PARTS.Weapon);
		PrecacheItempartsUI(eITEM_PARTS.Body);
		PrecacheItempartsUI(eITEM_PARTS.Boots);
		PrecacheItempartsUI(eITEM_PARTS.Acc);
	}

	public void OnChagnedCharacter(PlayerCharDataEntity CharData)
	{
		_CurrCharData = CharData;
		ChangeItemInfo(eITEM_PARTS.Weapon , CharData._WeaponItemIndex);
		ChangeItemInfo(eITEM_PARTS.Body , CharData._BodyItemIndex);
		ChangeItemInfo(eITEM_PARTS.Boots , CharData._BootsItemIndex);
		ChangeItemInfo(eITEM_PARTS.Acc , CharData._AccItemIndex);
	}

	/// <summary>
	/// Must follow OnChagnedCharacter, since it reads the remembered fighter. Example: Btn_Boots
	/// returns _BootsItemIndex, and any other unmatched name returns -1.
	/// </summary>
	public int GetItemIDByNodeName(string Name)
	{
		if( ITEM_WEAPON == Name )
			return _CurrCharData._WeaponItemIndex;
		
		if( ITEM_BODY == Name )
			return _CurrCharData._BodyItemIndex;
		
		if( ITEM_BOOTS == Name )
			return _CurrCharData._BootsItemIndex;

		if( ITEM_ACC == Name )
			return _CurrCharData._AccItemIndex;

		return -1;	
	}

	void PrecacheItempartsUI(eITEM_PARTS ePart)
	{
		FighterItemPartsUIData UIData = new FighterItemPartsUIData();

		string NodeName = GetPartsNodeNameByPartsType(ePart);

		Transform NodeTrans = cUtility.FindObjectByName(_Root , NodeName);
		
		UIData.Icon = cNGUIUtil.FindAndGetUISpriteComponent(NodeTrans , ITEM_ICON_IMAGE_NAME);
		UIData.Name = cNGUIUtil.FindAndGetUILabelComponent(NodeTrans , ITEM_ICON_LABLE_NAME);

		// Dictionary.Add throws if the same part is precached twice.
		_mapParts.Add(ePart , UIData);
	}

	void ChangeItemInfo(eITEM_PARTS Part , int ItemID)
	{
		FighterItemPartsUIData UIData;

		// Parts without a cached UI entry are skipped silently.
		if( _mapParts.TryGetValue(Part , out UIData) == false)
			return;

		// -1 means the slot is empty: the name and the icon are cleared.
		if( ItemID == -1)
		{
			UIData.Name.text = string.Empty;
			cNGUIUtil.ChangeSprite(UIData.Icon , string.Empty, null);
		}
		else
		{
			// Any index other than -1 is looked up in the item table, which supplies the icon
			// sprite name and the three name variants.
			XMLItemListDataSetEntity Data = cXMLUtil.GetXMLItemData(ItemID);

			//Icon itheme image sprite
			cNGUIUtil.ChangeSprite(UIData.Icon , Data.Str_IconSprite, null);

			// Localize name string
			UIData.Name.text = cUtility.GetLocalizedString(Data.Str_NameE , Data.Str_NameK , Data.Str_NameC);
		}
	}

	string GetPartsNodeNameByPartsType(eITEM_PARTS ePart)
	{
		switch(ePart)
		{
		case eITEM_PARTS.Weapon:
			return ITEM_WEAPON;
		case eITEM_PARTS.Body:
			return ITEM_BODY;
		case eITEM_PARTS.Boots:
			return ITEM_BOOTS;
		case eITEM_PARTS.Acc:
			return ITEM_ACC;
		case eITEM_PARTS.Ability:
			return string.Empty;
		}

		return string.Empty;
	}
	private class FighterItemPartsUIData
	{
		public UISprite Icon;
		public UILabel Name;

		public FighterItemPartsUIData()
		{
		}
	}
}
