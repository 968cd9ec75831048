using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One fighter card on the battle field. The card prefab is placed under its team slot
/// ("SlotA1".."SlotA5", "SlotB1".."SlotB5" under "FighterSlots"), with the HP/AP bar prefab beside
/// it; team A slots also carry the active skill touch area.
/// </summary>
public class FighterCardUI : FighterCardUIDelegate
{
	#region HiddenInEditor
	private const string FIGHTER_SLOT_ROOT = "FighterSlots";
	/// <summary>
	/// The prefix is TEAMSLOT_NAME_LENGTH (5) characters long and the number is 1-based, which is
	/// what GameUIInteraction.UseSkillClicked reads back from the touch area's parent.
	/// </summary>
	private const string SLOT_NAME_FORMAT_A = "SlotA{0}";
	private const string SLOT_NAME_FORMAT_B = "SlotB{0}";

	private const string SKILL_TOUCH_AREA = "SkillTouchArea";
	private const string SKILL_TOUCH_FUNC = "UseSkillClicked";

	private const string CARD_BODY = "CardBody";
	private const string CARD_FRAME = "CardFrame";
	private const string CARD_FRAME_BG = "CardFrameBG";
	private const string LB_LEVEL = "lbLevel";
	private const string BUFF_LIST = "BuffList";

	private const string HP_BAR = "HPBar";
	private const string AP_BAR = "APBar";

	private const string LEVEL_FORMAT = "Lv.{0}";

	private const float DAMAGE_TWEEN_TIME = 0.2f;
	private const float DAMAGE_PUSH_X = 15.0f;
	private const int ATTACK_DEPTH_ADD = 50;

	private static Vector3 BUFF_ICON_POS_INTERVAL = new Vector3( 24.0f, 0.0f, 0.0f );
	#endregion


	#region Member Variables
	// 프리팹은 카드마다 다시 읽지 않도록 모든 카드가 같이 쓴다.
	private static GameObject s_CardPrefab;
	private static GameObject s_HPBarPrefab;
	private static GameObject s_BuffIconPrefab;

	private eTEAM _eTeam;
	private int _SlotIndex;

	private Transform _SlotTrans;
	private Transform _CardTrans;
	private Transform _CardBody;
	private Transform _BuffList;
	private Transform _HPBarTrans;
	private Transform _SkillTouchArea;

	private UISlider _HPBar;
	private UISlider _APBar;

	private TweenPosition _DamageTween;
	private Vector3 _CardBodyPos;

	private bool _IsAttacking = false;

	/// <summary>
	/// Buff handles only grow, so a released handle is never given out again.
	/// </summary>
	private int _NextBuffIndex = 0;
	private Dictionary<int, Transform> _mapBuffIcon = new Dictionary<int, Transform>();
	private List<int> _vecBuffOrder = new List<int>();
	#endregion


	#region Methods
	public FighterCardUI()
	{
	}

	public static void ReleaseCacheData()
	{
		s_CardPrefab = null;
		s_HPBarPrefab = null;
		s_BuffIconPrefab = null;
	}

	public void Initialize(eTEAM eTeam, int SlotIndex, int Level, eGRADE Grade, XMLFighterPrefabListDataSetEntity data)
	{
		_eTeam = eTeam;
		_SlotIndex = SlotIndex;

		LoadCacheData();

		Transform SlotRoot = GameObject.Find(FIGHTER_SLOT_ROOT).transform;
		string SlotFormat = (eTEAM.A == _eTeam) ? SLOT_NAME_FORMAT_A : SLOT_NAME_FORMAT_B;
		_SlotTrans = cUtility.FindObjectByName(SlotRoot, string.Format(SlotFormat, _SlotIndex + 1));

		// 카드
		GameObject CardObj = UnityEngine.Object.Instantiate(s_CardPrefab);
		_CardTrans = CardObj.transform;
		_CardTrans.parent = _SlotTrans;
		_CardTrans.localPosition = Vector3.zero;
		_CardTrans.localScale = Vector3.one;

		_CardBody = cUtility.FindObjectByName(_CardTrans, CARD_BODY);
		_CardBodyPos = _CardBody.localPosition;
		_BuffList = cUtility.FindObjectByName(_CardTrans, BUFF_LIST);

		cNGUIUtil.ChangeSprite(_CardBody.GetComponent<UISprite>(), data.Str_IconName);

		XMLGradeResourceListDataSetEntity GradeData = cXMLUtil.GetXMLGradeResourceEntityData((int)Grade);
		cNGUIUtil.ChangeSprite(cNGUIUtil.FindAndGetUISpriteComponent(_CardTrans, CARD_FRAME), GradeData.Str_CharFrameSprite);
		cNGUIUtil.ChangeSprite(cNGUIUtil.FindAndGetUISpriteComponent(_CardTrans, CARD_FRAME_BG), GradeData.Str_CharFrameBGSprite);

		cNGUIUtil.FindAndGetUILabelComponent(_CardTrans, LB_LEVEL).text = string.Format(LEVEL_FORMAT, Level);

		// HP / AP 바
		GameObject BarObj = UnityEngine.Object.Instantiate(s_HPBarPrefab);
		_HPBarTrans = BarObj.transform;
		_HPBarTrans.parent = _SlotTrans;
		_HPBarTrans.localPosition = Vector3.zero;
		_HPBarTrans.localScale = Vector3.one;

		_HPBar = cUtility.FindObjectByName(_HPBarTrans, HP_BAR).GetComponent<UISlider>();
		_APBar = cUtility.FindObjectByName(_HPBarTrans, AP_BAR).GetComponent<UISlider>();
		_HPBar.value = 1.0f;
		_APBar.value = 0.0f;

		// 액티브 스킬 터치 영역은 플레이어 팀(A) 슬롯에만 있다.
		if (eTEAM.A == _eTeam)
		{
			_SkillTouchArea = cUtility.FindObjectByName(_SlotTrans, SKILL_TOUCH_AREA);

			UIButtonMessage BtnMsg = _SkillTouchArea.GetComponent<UIButtonMessage>();
			BtnMsg.target = GameManager.GetInst().gameObject;
			BtnMsg.functionName = SKILL_TOUCH_FUNC;

			_SkillTouchArea.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Team A only. The card stays in its slot; the touch area and bars go away.
	/// </summary>
	public void OnDead()
	{
		SetEnableSkillTouchArea(false);
		SetShowUIBars(false);
	}

	/// <summary>
	/// Called every frame by the fighter, so the node is only switched on a real change.
	/// </summary>
	public void SetEnableSkillTouchArea(bool bEnable)
	{
		if (null == _SkillTouchArea)
		{
			return;
		}

		if (bEnable != _SkillTouchArea.gameObject.activeSelf)
		{
			_SkillTouchArea.gameObject.SetActive(bEnable);
		}
	}

	private static void LoadCacheData()
	{
		if (null != s_CardPrefab)
		{
			return;
		}

		XMLFighterCardAniDataDataSetEntity AniData = cXMLUtil.GetFighterCardAniData();
		XMLGameSettingDataSetEntity GameSetting = cXMLUtil.GetGameSetting();

		s_CardPrefab = Resources.Load(AniData.Str_PrefabPath) as GameObject;
		s_BuffIconPrefab = Resources.Load(AniData.Str_BuffIconPrefab) as GameObject;
		s_HPBarPrefab = Resources.Load(GameSetting.Str_PlayerHPBar) as GameObject;
	}

	/// <summary>
	/// Icons line up from the left in the order they were added.
	/// </summary>
	private void ArrangeBuffIcons()
	{
		for (int i = 0; i < _vecBuffOrder.Count; ++i)
		{
			_mapBuffIcon[_vecBuffOrder[i]].localPosition = BUFF_ICON_POS_INTERVAL * i;
		}
	}
	#endregion


	#region FighterCardUIDelegate implementation
	public void SetShowUIBars(bool bShow)
	{
		if (bShow != _HPBarTrans.gameObject.activeSelf)
		{
			_HPBarTrans.gameObject.SetActive(bShow);
		}
	}

	public void OnUpdateHP(float CurrHP, float MaxHP)
	{
		_HPBar.value = CurrHP / MaxHP;
	}

	public void OnUpdateAP(float CurrAP, float MaxAP)
	{
		_APBar.value = CurrAP / MaxAP;
	}

	/// <summary>
	/// The card body is pushed back toward its own side and slides home.
	/// </summary>
	public void PlayDamaged()
	{
		Vector3 PushPos = _CardBodyPos;
		PushPos.x += (eTEAM.A == _eTeam) ? -DAMAGE_PUSH_X : DAMAGE_PUSH_X;

		_CardBody.localPosition = PushPos;
		_DamageTween = TweenPosition.Begin(_CardBody.gameObject, DAMAGE_TWEEN_TIME, _CardBodyPos);
		_DamageTween.ignoreTimeScale = false;
	}

	/// <summary>
	/// Skills draw the attacking card over the others until they end.
	/// </summary>
	public void OnAttackStart()
	{
		if (_IsAttacking)
		{
			return;
		}

		_IsAttacking = true;
		cNGUIUtil.AddDepthRecursive(_CardTrans, ATTACK_DEPTH_ADD);
	}

	public void OnAttackEnd()
	{
		if (false == _IsAttacking)
		{
			return;
		}

		_IsAttacking = false;
		cNGUIUtil.AddDepthRecursive(_CardTrans, -ATTACK_DEPTH_ADD);
	}

	public void RemoveFighter()
	{
		SetEnableSkillTouchArea(false);

		// 버프 아이콘은 카드 하위라 같이 지워진다.
		GameObject.Destroy(_CardTrans.gameObject);
		GameObject.Destroy(_HPBarTrans.gameObject);

		_mapBuffIcon.Clear();
		_vecBuffOrder.Clear();
		_DamageTween = null;
	}

	public void OnAddBuff(string IconSpriteName, out int BuffIndex)
	{
		BuffIndex = _NextBuffIndex;
		++_NextBuffIndex;

		GameObject IconObj = UnityEngine.Object.Instantiate(s_BuffIconPrefab);
		Transform IconTrans = IconObj.transform;
		IconTrans.parent = _BuffList;
		IconTrans.localScale = Vector3.one;

		cNGUIUtil.ChangeSprite(IconObj.GetComponent<UISprite>(), IconSpriteName);

		_mapBuffIcon.Add(BuffIndex, IconTrans);
		_vecBuffOrder.Add(BuffIndex);
		ArrangeBuffIcons();
	}

	/// <summary>
	/// Skill params may release the same handle again (or -1, or after RemoveFighter); an unknown
	/// handle does nothing.
	/// </summary>
	public void ReleaseBuff(int BuffIndex)
	{
		Transform IconTrans;
		if (false == _mapBuffIcon.TryGetValue(BuffIndex, out IconTrans))
		{
			return;
		}

		GameObject.Destroy(IconTrans.gameObject);
		_mapBuffIcon.Remove(BuffIndex);
		_vecBuffOrder.Remove(BuffIndex);
		ArrangeBuffIcons();
	}

	public Transform GetSlotTrans()
	{
		return _SlotTrans;
	}

	public Transform GetFighterCardTrans()
	{
		return _CardTrans;
	}

	/// <summary>
	/// True while the damage slide is still running; with SetStopIfTweening the card body is put
	/// back home at once.
	/// </summary>
	public bool IsDamageTweening(bool SetStopIfTweening = false)
	{
		if (null == _DamageTween || false == _DamageTween.enabled)
		{
			return false;
		}

		if (SetStopIfTweening)
		{
			_DamageTween.enabled = false;
			_CardBody.localPosition = _CardBodyPos;
		}

		return true;
	}
	#endregion
}
