/*
 * Builds a skill enchant popup from a prefab and carries a skill level-up purchase through.
 * Initialize loads and places the prefab, caches its widgets, and hooks its close and enchant
 * buttons to messages on the lobby interaction object, whose callbacks it sets to SetHide and
 * OnTryEnchant. The public OnEnchantPopup turns a skill ID into skill data, and the private
 * overload stores it with the fighter's list index before showing. OnTryEnchant checks cost,
 * next-level data and gold, then confirms; on Yes EnchantSkill spends gold, updates the fighter,
 * saves and reopens.
 */
using UnityEngine;

public class SkillEnchantDlg : BaseDialog
{
    private const string POPUP_PREFAB_PATH = "NGUIRes/Prefab/Frame_03_PopUp_01";

    private const string BTN_CLOSE_NAME = "Btn_Close";
    private const string BTN_ENCHANT_NAME = "Btn_PowUp";

    private const string SPR_SKLL_ICON = "Icn_Skill_01";
    private const string LB_SKILL_LV = "Txt_Lv";
    private const string LB_SKILL_NAME = "Txt_Name";
    private const string LB_SKILL_DESC = "lbSkillDesc";
    private const string LB_GOLD_COST = "Txt_Cost";

    private XMLSkillListDataSetEntity _TargetSkill;

    private Transform _Root;

    private UISprite _sprSkillIcon;
    private UILabel _lbSkillLv;
    private UILabel _lbSkillName;
    private UILabel _lbSkillDesc;
    private UILabel _lbGoldCost;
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
        // Resources.Load returns null for a missing path and Instantiate then throws, so the
        // prefab must sit at this path under a Resources folder.
        GameObject MountObj = UnityEngine.Object.Instantiate(Resources.Load(POPUP_PREFAB_PATH)) as GameObject;
        _Root = MountObj.transform;

        // Setting parent keeps the world position and adjusts local scale to preserve world size,
        // so the prefab's local position is saved and restored and the scale is reset to one after
        // the move.
        Vector3 v = _Root.localPosition;
        _Root.parent = Root;
        _Root.localPosition = v;
        _Root.localScale = Vector3.one;

        PreCacheUIControls();
        SetButtonEvents();
        SetHide();
    }

    public void OnEnchantPopup(int FighterListIndex, string IconName,int UniqueID)
    {
        if (UniqueID == -1) { return; }
        XMLSkillListDataSetEntity Data = cXMLUtil.GetXMLSkillDataByID(UniqueID);
        OnEnchantPopup(FighterListIndex, IconName, Data);
    }

    void PreCacheUIControls()
    {
        _sprSkillIcon = cNGUIUtil.FindAndGetUISpriteComponent(_Root, SPR_SKLL_ICON);
        _lbSkillLv = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_SKILL_LV);
        _lbSkillName = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_SKILL_NAME);
        _lbSkillDesc = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_SKILL_DESC);
        _lbGoldCost = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_GOLD_COST);
    }

    void SetButtonEvents()
    {
        LobbyUIInteraction Interaction = LobbyUIInteraction.GetInteraction();

        // Close
        Transform TF = cUtility.FindObjectByName(_Root, BTN_CLOSE_NAME);
        // On click, UIButtonMessage sends the message named in functionName to the target object.
        UIButtonMessage BtnMsg = TF.gameObject.AddComponent<UIButtonMessage>();
        BtnMsg.target = Interaction.gameObject;
        BtnMsg.functionName = "OnSkillEnchantClose";
        // Assigning with = replaces any earlier callback, so only the most recently initialized
        // dialog is reached through it.
        Interaction.CallSkillEnchantClose = () => { SetHide(); };

        // Enchant
        TF = cUtility.FindObjectByName(_Root, BTN_ENCHANT_NAME);
        BtnMsg = TF.gameObject.AddComponent<UIButtonMessage>();
        BtnMsg.target = Interaction.gameObject;
        BtnMsg.functionName = "OnSkillEnchantClick";
        Interaction.CallOnSkillEnchantClick = () => { OnTryEnchant(); };
    }

    private void OnEnchantPopup(int FighterListIndex, string IconName, XMLSkillListDataSetEntity SkillData)
    {
        _TargetSkill = SkillData;
        _FighterListIndex = FighterListIndex;

        cNGUIUtil.ChangeSprite(_sprSkillIcon, IconName);
        _lbSkillName.text = cUtility.GetLocalizedString(_TargetSkill.Str_NameE, _TargetSkill.Str_NameK, _TargetSkill.Str_NameC);

        string Desc = cUtility.GetLocalizedString(_TargetSkill.Str_DescE, _TargetSkill.Str_DescK, _TargetSkill.Str_DescC);
        Desc = cUtility.CheckNewLineCodeBuild(Desc);
        _lbSkillDesc.text = Desc;
        _lbGoldCost.text = "" + _TargetSkill.i_GoldCost;
        // Level is shown one above i_Level, so a skill at level 0 reads 1; the cost shown is what
        // reaching that next level charges.
        _lbSkillLv.text = "" + (_TargetSkill.i_Level + 1);

        SetShow();
    }

    private void OnTryEnchant()
    {
        // A gold cost of zero or less is taken as the top level: the max-level message shows and
        // nothing is charged.
        if (0 >= _TargetSkill.i_GoldCost)
        {
            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.FighterEnchantLvIsMax)  , true);
            SimplePopup.s_Instance._CallbackOneBtnHandler = () => { SimplePopup.ReleaseInstance(); };
            return;
        }

        XMLSkillListDataSetEntity NextItem = cXMLUtil.GetXMLSkillData(_TargetSkill.i_SkillID, _TargetSkill.i_Level + 1);
        if (NextItem != null)
        {
            AccountDataEntity Account = cXMLUtil.GetAccountData();

            if (Account._Gold < _TargetSkill.i_GoldCost)
            {
                SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
                SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.NotEnoughGold), true);
                SimplePopup.s_Instance._CallbackOneBtnHandler = () => { SimplePopup.ReleaseInstance(); };
                return;
            }

            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.NoYes, NetMessageList.Get(eNET_MESSAGE_TYPE.EnchantConfirm), true);
            SimplePopup.s_Instance._CallbackTowBtnOf1Handler = () => { SimplePopup.ReleaseInstance(); };
            // The Yes handler reads _FighterListIndex and _TargetSkill when pressed and charges
            // the current level's cost for the next level.
            SimplePopup.s_Instance._CallbackTowBtnOf2Handler = () => { SimplePopup.ReleaseInstance(); EnchantSkill(_FighterListIndex, _TargetSkill.i_SkillID, _TargetSkill.i_Level + 1, _TargetSkill.i_GoldCost); };
        }
    }

    private void EnchantSkill(int FighterListIdx, int TargetSkillID, int TargetLevel, int Cost)
    {
        XMLSkillListDataSetEntity NextSkill = cXMLUtil.GetXMLSkillData(TargetSkillID, TargetLevel);
        if (NextSkill != null)
        {
            // Gold Minus
            AccountDataEntity Account = cXMLUtil.GetAccountData();
            Account._Gold -= Cost;

            // Skill Equip/Enchant
            cXMLUtil.UpdateSkillEquipmentID(FighterListIdx, (eSKILL_TYPE)NextSkill.i_SkillType, NextSkill.i_Level);

            // Save
            XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
            XMLLoadManager.s_Instance._GameSaveData.SaveCharacterList(XMLLoadManager.VERSION_STR);

            // The icon name travels separately from skill data, so the sprite now shown is reused;
            // reopening on NextSkill lets another enchant start from the new level.
            OnEnchantPopup(FighterListIdx, _sprSkillIcon.spriteName, NextSkill);
            UIManager.GetLobbyUI().UpdateAccountInfo();
        }
    }
}
