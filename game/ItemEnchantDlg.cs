/*
 * Shows an enchant popup for one equipped item and carries the purchase through. The public
 * OnEnchantPopup turns an item ID into item data, and the private overload stores it in
 * _TargetItem with the fighter's list index, fills the labels and shows the popup.
 * OnTryEnchantItem relies on that stored state: it checks cost, the next enchant level in the same
 * group and gold, then asks for confirmation. On Yes, EnchantItem spends gold, equips the next
 * item, saves and reopens on it.
 */
using UnityEngine;

public class ItemEnchantDlg : BaseDialog
{
    private const string ROOT_POPUP_NODE_NAME = "Frame_02_PopUp_01";
    private const string ITEM_ICON_NAME = "Icn_Equip";
    private const string LB_ITEM_NAME = "Txt_Name";
    private const string LB_ITEM_DESC_NAME = "Txt_EquipInfo";
    private const string LB_ENCHAT_COST_NAME = "Txt_Cost";
    private const string LB_ITEM_LEVEL_NAME = "Txt_Lv";

    private Transform _Root;

    private XMLItemListDataSetEntity _TargetItem;

    private UISprite _sprItemIcon;
    private UILabel _lbItemName;
    private UILabel _lbItemDesc;
    private UILabel _lbCost;
    private UILabel _lbLevel;

    private int _FighterListIndex = -1;

    public bool _IsShow = true;

    public override void SetShow()
    {
        if (_IsShow) { return; }
        _Root.gameObject.SetActive(true);
        _IsShow = true;
    }

    public override void SetHide()
    {
        if (!_IsShow) { return; }
        _Root.gameObject.SetActive(false);
        _IsShow = false;
    }

    public void Initialize(Transform Root)
    {
        _Root = cUtility.FindObjectByName(Root, ROOT_POPUP_NODE_NAME);

        _sprItemIcon = cNGUIUtil.FindAndGetUISpriteComponent(_Root, ITEM_ICON_NAME);

        _lbItemName = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ITEM_NAME);
        _lbItemDesc = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ITEM_DESC_NAME);
        _lbCost = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ENCHAT_COST_NAME);
        _lbLevel = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ITEM_LEVEL_NAME);

        // _IsShow starts true, so this first SetHide really deactivates the popup root.
        SetHide();
    }

    public void OnEnchantPopup(int FighterListIndex, int ItemID)
    {
        // An ID of -1 returns without opening the popup or changing the stored target.
        if (ItemID == -1) { return; }
        XMLItemListDataSetEntity Data = cXMLUtil.GetXMLItemData(ItemID);
        OnEnchantPopup(FighterListIndex, Data);
    } 

    public void OnTryEnchantItem()
    {
        // A cost of zero or less is read as the top enchant level: the max-level message shows and
        // nothing is looked up or charged.
        if (0 >= _TargetItem.i_EnchantCost)
        {
            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.FighterEnchantLvIsMax), true);
            SimplePopup.s_Instance._CallbackOneBtnHandler = () => { SimplePopup.ReleaseInstance(); };
            return;
        }

        XMLItemListDataSetEntity NextItem = cXMLUtil.GetXMLItemData(_TargetItem.i_GroupID, _TargetItem.i_EnchantLv + 1);
        // If no item exists one enchant level higher in the group, the method ends without any
        // popup.
        if (NextItem != null)
        {
            AccountDataEntity Account = cXMLUtil.GetAccountData();

            if (Account._Gold < _TargetItem.i_EnchantCost)
            {
                SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
                SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.NotEnoughGold), true);
                SimplePopup.s_Instance._CallbackOneBtnHandler = () => { SimplePopup.ReleaseInstance(); };
                return;
            }

            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.NoYes, NetMessageList.Get(eNET_MESSAGE_TYPE.EnchantConfirm), true);
            SimplePopup.s_Instance._CallbackTowBtnOf1Handler = () => { SimplePopup.ReleaseInstance(); };
            // The Yes handler reads _FighterListIndex and _TargetItem when pressed, not when set
            // up, and charges the current item's cost for the next level.
            SimplePopup.s_Instance._CallbackTowBtnOf2Handler = () => { SimplePopup.ReleaseInstance(); EnchantItem(_FighterListIndex, _TargetItem.i_GroupID, _TargetItem.i_EnchantLv + 1, _TargetItem.i_EnchantCost); };
        }
    }

    private void EnchantItem(int TargetFighterListIdx,int ItemGroupID, int TargetEnchantLv, int Cost)
    {
        XMLItemListDataSetEntity NextItem = cXMLUtil.GetXMLItemData(ItemGroupID, TargetEnchantLv);
        if (NextItem != null)
        {
            // Gold Minus
            AccountDataEntity Account = cXMLUtil.GetAccountData();
            // Cost is subtracted from the account entity returned by GetAccountData before the
            // equipment change, and both changes are written out by the two save calls below.
            Account._Gold -= Cost;
            
            // Item Equip
            cXMLUtil.UpdateItemEquipmentID(TargetFighterListIdx, (eITEM_PARTS)NextItem.i_EquipTy, NextItem.i_ID);

            // Save
            XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
            XMLLoadManager.s_Instance._GameSaveData.SaveCharacterList(XMLLoadManager.VERSION_STR);

            // Reopening on NextItem moves _TargetItem to the new level, so a further enchant
            // starts from there; the lobby account display then picks up the lower gold.
            OnEnchantPopup(TargetFighterListIdx, NextItem);
            UIManager.GetLobbyUI().UpdateAccountInfo();
        }
    }

    private void OnEnchantPopup( int FighterListIndex,XMLItemListDataSetEntity TargetItem)
    {
        _TargetItem = TargetItem;
        _FighterListIndex = FighterListIndex;
        cNGUIUtil.ChangeSprite(_sprItemIcon, _TargetItem.Str_IconSprite);
        _lbItemName.text = cUtility.GetLocalizedString(_TargetItem.Str_NameE, _TargetItem.Str_NameK, _TargetItem.Str_NameC);

        string Desc = cUtility.GetLocalizedString(_TargetItem.Str_DescE, _TargetItem.Str_DescK, _TargetItem.Str_DescC);
        Desc = cUtility.CheckNewLineCodeBuild(Desc);
        _lbItemDesc.text = Desc;
        _lbCost.text = "" + _TargetItem.i_EnchantCost;
        // The label shows one above i_EnchantLv, so an item at enchant level 2 reads 3.
        _lbLevel.text = "" + (_TargetItem.i_EnchantLv + 1);

        SetShow();
    }
}
