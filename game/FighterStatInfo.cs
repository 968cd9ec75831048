/*
 * Fills a fighter panel with name, level, an experience bar, a grade icon and six stat values.
 * Each stat is tinted green when its current value is above its base. Initialize must run first:
 * it resolves the panel root and caches every widget by child node name. RefreshFighterStat then
 * writes into those cached widgets. SetShow and SetHide switch the root on or off, guarded by
 * _IsShow so repeat calls do nothing.
 */
using UnityEngine;

public class FighterStatInfo : BaseDialog
{
    private const string ROOT_UI_NODE_NAME = "Frame_04";
    private const string NAME_NODE = "Txt_CharName";
    private const string LEVEL_NODE_NAME = "Txt_Lv";
    private const string EXP_BAR_NODE_NAME= "Gage_Exp";
    private const string GRADE_ICON_NODE_NAME = "GradeIcon";

    private const string AGI_NODE_NAME= "Lb_Agility";
    private const string HEALTH_NODE_NAME = "Lb_Health";
    private const string HP_NODE_NAME = "Lb_HP";
    private const string INT_NODE_NAME = "Lb_Intelligence";
    private const string MEN_NODE_NAME = "Lb_Mental";
    private const string POW_NODE_NAME = "Lb_Power";
    private const string LB_VALUE_NODE_NAME = "lbValue";

    private Transform _Root;

    private UISlider _ExpBar;
    private UILabel _lbName;
    private UILabel _lbLevel;
    private UISprite _sprGrade;

    private UILabel _lbAGI;
    private UILabel _lbHealth;
    private UILabel _lbHP;
    private UILabel _lbINT;
    private UILabel _lbMEN;
    private UILabel _lbPOW;

    public bool _IsShow = true;
    /// <summary>
    /// Shared by every instance and applied only by CheckAndMakeEnchantColor; channels are in the 0
    /// to 1 range, giving a green.
    /// </summary>
    static Color ENCHANTED_LABEL_COLOR = new Color(0.4117f, 0.8078f, 0.1372f);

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
        // Every lookup below searches under this node, so the panel root must exist beneath Root
        // before any widget can be found.
        _Root = cUtility.FindObjectByName(Root, ROOT_UI_NODE_NAME);

        Transform ExpBarTrans = cUtility.FindObjectByName(_Root, EXP_BAR_NODE_NAME);
        _ExpBar = ExpBarTrans.GetComponent<UISlider>();

        _lbName = cNGUIUtil.FindAndGetUILabelComponent(_Root, NAME_NODE);
        _lbLevel = cNGUIUtil.FindAndGetUILabelComponent(_Root, LEVEL_NODE_NAME);

        _sprGrade = cNGUIUtil.FindAndGetUISpriteComponent(_Root, GRADE_ICON_NODE_NAME);

        // Each stat has its own node holding a child named lbValue, so the value label is found in
        // two steps: the stat node first, then lbValue inside it.
        Transform AGITranf = cUtility.FindObjectByName(_Root, AGI_NODE_NAME);
        _lbAGI = cNGUIUtil.FindAndGetUILabelComponent(AGITranf, LB_VALUE_NODE_NAME);

        Transform HealthTranf = cUtility.FindObjectByName(_Root, HEALTH_NODE_NAME);
        _lbHealth = cNGUIUtil.FindAndGetUILabelComponent(HealthTranf, LB_VALUE_NODE_NAME);

        Transform HPTranf = cUtility.FindObjectByName(_Root, HP_NODE_NAME);
        _lbHP = cNGUIUtil.FindAndGetUILabelComponent(HPTranf, LB_VALUE_NODE_NAME);

        Transform INTTranf = cUtility.FindObjectByName(_Root, INT_NODE_NAME);
        _lbINT = cNGUIUtil.FindAndGetUILabelComponent(INTTranf, LB_VALUE_NODE_NAME);

        Transform MENTranf = cUtility.FindObjectByName(_Root, MEN_NODE_NAME);
        _lbMEN = cNGUIUtil.FindAndGetUILabelComponent(MENTranf, LB_VALUE_NODE_NAME);

        Transform POWTranf = cUtility.FindObjectByName(_Root, POW_NODE_NAME);
        _lbPOW = cNGUIUtil.FindAndGetUILabelComponent(POWTranf, LB_VALUE_NODE_NAME);
        // Because _IsShow starts true, this call returns at once unless SetHide ran earlier, so
        // the root keeps whatever active state it had in the scene.
        SetShow();
    }

    public void RefreshFighterStat(    string Name,int CurExp, int Level,int Grade,FighterStatusData StatData)
    {
        // Progress is measured against the experience needed for the next level at this grade:
        // CurExp 150 against a requirement of 600 sets the bar to 0.25. The float casts keep
        // integer division from truncating the ratio to 0. A requirement of 0 gives an infinite or
        // NaN value rather than an exception.
        int NextExp = cXMLUtil.GetFighterLevelupExp(Level+1, Grade);
        _ExpBar.value = (float) CurExp / (float) NextExp;
        _lbName.text = Name;
        _lbLevel.text = "" + Level;

        XMLGradeResourceListDataSetEntity GradeData = cXMLUtil.GetXMLGradeResourceEntityData(Grade);
        cNGUIUtil.ChangeSprite(_sprGrade, GradeData.Str_StarIconSprite);


        // Each stat's Base slot holds the value that the current value is compared against.
        CheckAndMakeEnchantColor(_lbAGI, StatData._AGI[(int)FighterStatusData.eSTAT.Base], StatData._AGI_Curr);
        // F0 rounds to a whole number, so a current value of 12.6 shows as 13.
        _lbAGI.text = "" + StatData._AGI_Curr.ToString("F0");

        CheckAndMakeEnchantColor(_lbHealth, StatData._Health[(int)FighterStatusData.eSTAT.Base], StatData._Health_Curr);
        _lbHealth.text = "" +StatData._Health_Curr.ToString("F0");

        _lbHP.text = "" + StatData._MaxHP_Curr.ToString("F0");
        CheckAndMakeEnchantColor(_lbHP, StatData._MaxHP[(int)FighterStatusData.eSTAT.Base], StatData._MaxHP_Curr);

        _lbINT.text = "" + StatData._INT_Curr.ToString("F0");
        CheckAndMakeEnchantColor(_lbINT, StatData._INT[(int)FighterStatusData.eSTAT.Base], StatData._INT_Curr);

        _lbMEN.text = "" + StatData._MEN_Curr.ToString("F0");
        CheckAndMakeEnchantColor(_lbMEN, StatData._MEN[(int)FighterStatusData.eSTAT.Base], StatData._MEN_Curr);

        _lbPOW.text = "" + StatData._Power_Curr.ToString("F0");
        CheckAndMakeEnchantColor(_lbPOW, StatData._Power[(int)FighterStatusData.eSTAT.Base], StatData._Power_Curr);

    }


    void CheckAndMakeEnchantColor(UILabel lb, float Base, float Curr)
    {
        // Only strictly greater counts: Base 10 with Curr 12 turns the label green, while Curr 10
        // or 8 resets it to white, so a label never keeps a tint from an earlier fighter.
        if (Base < Curr)
        {
            lb.color = ENCHANTED_LABEL_COLOR;
        }
        else
        {
            lb.color = Color.white;
        }
    }
}
