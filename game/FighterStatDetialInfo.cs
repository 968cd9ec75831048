/*
 * Detail popup listing eleven fighter stats, each shown in the lbValue label under its own named
 * node. Initialize resolves all the labels once and hides the popup. RefreshFighterStat then
 * writes current values rounded to whole numbers. It colours each label by whether its current
 * value exceeds the stat's Base entry. Visibility is tracked in _IsShow, which SetShow and SetHide
 * check so that repeated calls do nothing.
 */
using UnityEngine;

public class FighterStatDetialInfo : BaseDialog
{
	const string ROOT_UI_NODE_NAME	=	@"Frame_04_PopUp";
	const string ATK_STRING_FORMAT	=	@"{0:F0}~{1:F0}";
	/// <summary>
	/// Applied to a label whose current value is above its base; otherwise the label is set to
	/// white.
	/// </summary>
	static Color ENCHANTED_LABEL_COLOR = new Color(0.4117f , 0.8078f , 0.1372f);

	const string ATK_NODE_NAME	=	@"Lb_Attack";
	const string CRI_NODE_NAME	=	@"Lb_Critical";
	const string DEF_NODE_NAME	=	@"Lb_Defense";
	const string DODGE_NODE_NAME =	@"Lb_Dodge";
	const string HIT_NODE_NAME	=	@"Lb_Hit";
	const string MATK_NODE_NAME	=	@"Lb_MAttack";
	const string MCRI_NODE_NAME	=	@"Lb_MCritical";
	const string MDEF_NODE_NAME	=	@"Lb_MDefense";
	const string MDODGE_NODE_NAME =	@"Lb_MDodge";
	const string MHIT_NODE_NAME	=	@"Lb_MHit";
	const string SPEED_NODE_NAME	=	@"Lb_Speed";

	const string LB_VALUE_NODE_NAME = @"lbValue";

	UILabel _lbHit;
	UILabel _lbMHit;
	UILabel _lbDodge;
	UILabel _lbMDodge;
	UILabel _lbAtk;
	UILabel _lbDef;
	UILabel _lbCritical;
	UILabel _lbMtk;
	UILabel _lbMDef;
	UILabel _lbMCritical;
	UILabel _lbSpeed;

	Transform _Root;
	/// <summary>
	/// Starts true so that the SetHide call at the end of Initialize passes its guard and actually
	/// deactivates the popup.
	/// </summary>
	public bool _IsShow = true;

	/// <summary>
	/// Guarded by _IsShow, so a repeated call leaves both the object and the flag untouched. The
	/// flag must stay in step with the node's active state.
	/// </summary>
	public override void SetShow()
	{
		if( _IsShow )
			return;

		_Root.gameObject.SetActive(true);
		_IsShow = true;
	}

	public override void SetHide()
	{
		if( _IsShow == false)
			return;

		_Root.gameObject.SetActive(false);
		_IsShow = false;
	}
	
	/// <summary>
	/// Every stat node is expected to hold a child named lbValue. Only that label is kept, not the
	/// stat node itself.
	/// </summary>
	public void Initialize(Transform Root)
	{
		_Root = cUtility.FindObjectByName(Root , ROOT_UI_NODE_NAME);
	
		Transform TargetRoot = cUtility.FindObjectByName(_Root , HIT_NODE_NAME);
		_lbHit = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , MHIT_NODE_NAME);
		_lbMHit = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , DODGE_NODE_NAME);
		_lbDodge= cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , MDODGE_NODE_NAME);
		_lbMDodge = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , ATK_NODE_NAME);
		_lbAtk= cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , DEF_NODE_NAME);
		_lbDef = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , CRI_NODE_NAME);
		_lbCritical = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , MATK_NODE_NAME);
		_lbMtk = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , MDEF_NODE_NAME);
		_lbMDef = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , MCRI_NODE_NAME);
		_lbMCritical = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		TargetRoot = cUtility.FindObjectByName(_Root , SPEED_NODE_NAME);
		_lbSpeed = cNGUIUtil.FindAndGetUILabelComponent(TargetRoot , LB_VALUE_NODE_NAME);

		SetHide();
	}

	public void RefreshFighterStat(FighterStatusData StatData)
	{
		// Each stat's Base slot holds the value that the current value is compared against.
		CheckAndMakeEnchantColor(_lbHit , StatData._PhysicHit[(int)FighterStatusData.eSTAT.Base] , StatData._PhysicHit_Curr);
		// F0 rounds to a whole number, so a value of 12.4 shows as 12.
		_lbHit.text = StatData._PhysicHit_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbMHit , StatData._MagicHit[(int)FighterStatusData.eSTAT.Base] , StatData._MagicHit_Curr);
		_lbMHit.text = StatData._MagicHit_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbDodge , StatData._PhysicDodgeDrop[(int)FighterStatusData.eSTAT.Base] , StatData._PhysicDodgeDrop_Curr);
		_lbDodge.text = StatData._PhysicDodgeDrop_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbMDodge , StatData._MagicDodgeDrop[(int)FighterStatusData.eSTAT.Base] , StatData._MagicDodgeDrop_Curr);
		_lbMDodge.text = StatData._MagicDodgeDrop_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbAtk , StatData._Physic_Attack_Min[(int)FighterStatusData.eSTAT.Base] , StatData._Physic_Attack_Min_Curr);
		// The attack label shows the mean of the current min and max, while its colour compares
		// only the min. Example: min 10 and max 14 give (10+14)/2 = 12, shown as 12.
		_lbAtk.text = ((StatData._Physic_Attack_Min_Curr + StatData._Physic_Attack_Max_Curr)/2f).ToString("F0");

		CheckAndMakeEnchantColor(_lbDef , StatData._Physic_Defense[(int)FighterStatusData.eSTAT.Base] , StatData._Physic_Defense_Curr);
		_lbDef.text = StatData._Physic_Defense_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbCritical , StatData._PhysicCriticalRate[(int)FighterStatusData.eSTAT.Base] , StatData._PhysicCriticalRate_Curr);
		_lbCritical.text = StatData._PhysicCriticalRate_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbMtk , StatData._Magic_Attack_Min[(int)FighterStatusData.eSTAT.Base] , StatData._Magic_Attack_Min_Curr);
		// Magic attack follows the same rule: the mean of the current min and max for the text,
		// and the min alone for the colour.
		_lbMtk.text = ((StatData._Magic_Attack_Min_Curr + StatData._Magic_Attack_Max_Curr)/2f).ToString("F0");

		CheckAndMakeEnchantColor(_lbMDef , StatData._Magic_Defense[(int)FighterStatusData.eSTAT.Base] , StatData._Magic_Defense_Curr);
		_lbMDef.text = StatData._Magic_Defense_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbMCritical , StatData._MagicCriticalRate[(int)FighterStatusData.eSTAT.Base] , StatData._MagicCriticalRate_Curr);
		_lbMCritical.text = StatData._MagicCriticalRate_Curr.ToString("F0");

		CheckAndMakeEnchantColor(_lbSpeed , StatData._Speed[(int)FighterStatusData.eSTAT.Base] , StatData._Speed_Curr);
		_lbSpeed.text = StatData._Speed_Curr.ToString("F0");
	}

	/// <summary>
	/// Strictly greater marks the stat as raised. Example: base 30 with current 35 gets the
	/// enchanted colour. Current 30 or 25 resets the label to white, so a label recoloured earlier
	/// does not keep the tint.
	/// </summary>
	void CheckAndMakeEnchantColor(UILabel lb , float Base , float Curr)
	{
		if( Base < Curr)
		   lb.color = ENCHANTED_LABEL_COLOR;
		else
			lb.color = Color.white;
	}
}
