/*
 * Runs a fighter's skill panel with three skill slots (auto, active and passive), each cached as a
 * SkillInfoData in _mapSkillControls under its node name. OnSelectChangedFighter must run before
 * the event handlers. It stores the fighter, looks up each slot's skill data by skill ID and the
 * fighter's level, fills the labels and records the data ID in _TargetID. The tooltip and enchant
 * handlers use the clicked object's parent name as the map key and read that slot's _TargetID.
 * Enchant requests go on to a SkillEnchantDlg mounted under the outer Root.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillInfo
{
    private const string NODE_ROOT_NAME = "Frame_03";

    private const string TOOL_TIP_NODE = "PopUp_SkillInfo"; // Tooltip Node
    private const string LB_SKILL_DESC = "Label";

    private const string AUTO_SKILL_NODE = "Txt_AutoSkill";
    private const string PASSIVE_SKILL_NODE = "Txt_PassiveSkill";
    private const string ACTIVE_SKILL_NODE = "Txt_TecticalSkill";

    private const string LB_SKILL_NAME = "Txt_Skill";
    private const string LB_LEVEL = "Txt_Lv";
    private const string LB_COST = "Txt_Cost";
    private const string SPR_SKILL_ICON = "Icn_Skill_01";

    private Transform _Root;

    private Transform _SkillTooltipNode;
    private UILabel _lbSkillDesc;

    // Skill Button
    public class SkillInfoData
    {
        /// <summary>
        /// Data ID of the skill currently shown in this slot, set by UpdateSkillControl; it stays 0
        /// until a fighter is selected.
        /// </summary>
        public int _TargetID;

        public Transform _SkillNodeTrans;
        public UILabel _lbSkillName;
        public UILabel _lbLevel;
        public UILabel _lbCost;
        public UISprite _sprSkillIcon;
    }

    private Dictionary<string, SkillInfoData> _mapSkillControls = new Dictionary<string, SkillInfoData>();

    private PlayerCharDataEntity _SelectedCharData;

    // Enchant Dialog
    SkillEnchantDlg _EnchantDlg;

    public void Initialize(Transform Root)
    {
        _Root = cUtility.FindObjectByName(Root, NODE_ROOT_NAME);

        _SkillTooltipNode = cUtility.FindObjectByName(_Root, TOOL_TIP_NODE);
        _lbSkillDesc = cNGUIUtil.FindAndGetUILabelComponent(_SkillTooltipNode, LB_SKILL_DESC);
        // The tooltip starts hidden and only appears through SetShowSkillDesc.
        _SkillTooltipNode.gameObject.SetActive(false);

        PreCacheSkillNode(AUTO_SKILL_NODE);
        PreCacheSkillNode(ACTIVE_SKILL_NODE);
        PreCacheSkillNode(PASSIVE_SKILL_NODE);

        _EnchantDlg = new SkillEnchantDlg();
        // The dialog is built under the outer Root rather than the panel root.
        _EnchantDlg.Initialize(Root);
    }

    public void SetShowSkillDesc(GameObject EventObj)
    {
        Transform Parentnode = EventObj.transform.parent;
        SkillInfoData SkillDlg;
        // The clicked object must be a direct child of a cached skill node; any other parent name
        // is ignored.
        if (!_mapSkillControls.TryGetValue(Parentnode.name, out SkillDlg)) { return; }

        XMLSkillListDataSetEntity Data = cXMLUtil.GetXMLSkillDataByID(SkillDlg._TargetID);

        string Desc = cUtility.GetLocalizedString(Data.Str_DescE, Data.Str_DescK, Data.Str_DescC);
        Desc = cUtility.CheckNewLineCodeBuild(Desc);
        _lbSkillDesc.text = Desc;

        // The skill node's local position is copied as is, with no conversion between the two
        // parents' spaces.
        _SkillTooltipNode.localPosition = SkillDlg._SkillNodeTrans.localPosition;
        _SkillTooltipNode.gameObject.SetActive(true);
    }

    public void SetHideSkillDesc()
    {
        _SkillTooltipNode.gameObject.SetActive(false);
    }

    public void OnSelectChangedFighter(PlayerCharDataEntity Fighter)
    {
        _SelectedCharData = Fighter;

        XMLFighterStatListDataSetEntity FighterData = cXMLUtil.GetXMLFighterStatData(_SelectedCharData._FighterID);

        XMLSkillListDataSetEntity SkillData = cXMLUtil.GetXMLSkillData(FighterData.by_AutoSkillID, _SelectedCharData._AutoSkillLv);
        UpdateSkillControl(AUTO_SKILL_NODE, SkillData);
        
        SkillData = cXMLUtil.GetXMLSkillData(FighterData.by_ActiveSkillID, _SelectedCharData._ActiveSkillLv);
        UpdateSkillControl(ACTIVE_SKILL_NODE, SkillData);

        SkillData = cXMLUtil.GetXMLSkillData(FighterData.by_PassiveSkillID, _SelectedCharData._PassiveSkillLv);
        UpdateSkillControl(PASSIVE_SKILL_NODE, SkillData);
    }

    public void TryEnchantSkillLevel(GameObject EventObj)
    {
        string TargetSkillType = EventObj.transform.parent.name;

        SkillInfoData SkillDlg;
        if (!_mapSkillControls.TryGetValue(TargetSkillType, out SkillDlg)) { return; }

        // Uses the icon sprite already shown in the slot, since the enchant dialog takes the icon
        // name separately from the skill data.
        _EnchantDlg.OnEnchantPopup(_SelectedCharData._ListIdx, SkillDlg._sprSkillIcon.spriteName, SkillDlg._TargetID);
    }

    private void PreCacheSkillNode(string SkillNodeName)
    {
        Transform SkillNode = cUtility.FindObjectByName(_Root, SkillNodeName);
        // A missing node is skipped, so it never enters the map and every later lookup for it
        // returns early.
        if (null == SkillNode) { return; }

        SkillInfoData UIControls = new SkillInfoData();
        UIControls._SkillNodeTrans = SkillNode;
        UIControls._lbCost = cNGUIUtil.FindAndGetUILabelComponent(SkillNode, LB_COST);
        UIControls._lbLevel = cNGUIUtil.FindAndGetUILabelComponent(SkillNode, LB_LEVEL);
        UIControls._lbSkillName = cNGUIUtil.FindAndGetUILabelComponent(SkillNode, LB_SKILL_NAME);
        UIControls._sprSkillIcon = cNGUIUtil.FindAndGetUISpriteComponent(SkillNode, SPR_SKILL_ICON);

        // Dictionary.Add throws on a repeated key, so each node name can be cached only once and
        // Initialize cannot run twice on one instance.
        _mapSkillControls.Add(SkillNodeName, UIControls);
    }

    private void UpdateSkillControl(string SkillTypeName,XMLSkillListDataSetEntity XMLSkillData)
    {
        SkillInfoData UIControls;
        if (!_mapSkillControls.TryGetValue(SkillTypeName, out UIControls)) { return; }

        UIControls._lbCost.text = "" + XMLSkillData.i_GoldCost;
        // Displayed as i_Level + 1, so level 2 reads 3.
        UIControls._lbLevel.text = ""+(XMLSkillData.i_Level + 1);
        UIControls._lbSkillName.text = cUtility.GetLocalizedString(XMLSkillData.Str_NameE, XMLSkillData.Str_NameK, XMLSkillData.Str_NameC);

        UIControls._TargetID = XMLSkillData.i_ID;
    }
}
