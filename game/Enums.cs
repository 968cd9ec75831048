/// <summary>
/// Declares the game-wide enumerations for battle state, buffs, items, dice, lobby windows, popups
/// and shops. Most reserve -1 for an Error or Non value. Several end with a Max or End member whose
/// value equals the count of real members before it; for example, eDECK_SLOT.End is 3 and
/// eLOBBY_WINDOW_TYPE.End is 16.
/// </summary>
public enum eAI_STATUS {
	Error = -1,
	Idle,
	AttackReadying,
	Attacking,
	AttackEnding,
	AutoSkillReadying,
	AutoSkilling,
	AutoSkillEnding,
	ActiveSkillReadying,
	ActiveSkilling,
	ActiveSkillEnding,
	Dead,
	Damaged,
	Avoid,
	Freeze,
	Stun,
	Intrusion,
}

/// <summary>
/// Buff kinds are grouped by tens: attack at 1 to 6, generation and per-turn effects from 10,
/// defence from 20, critical 30, hit 40, dodge 50, status effects from 60, and reflection at 98 and
/// 99, while 7 to 9 stay unassigned.
/// </summary>
public enum eBUFF_TYPE {
	Error = -1,
	None = 0,
	PhysicAtt,
	MagicAtt,
	PhysicAttBuff,
	PhysicAttDebuff,
	MagicAttBuff,
	MagicAttDebuff,
	HpGen = 10,
	ApGen,
	HPTurnDot,
	APTurnDot,
	ApDecrease,
	ApSteal,
	SpeedGen,   // Buff
	SpeedDecrease,
	SpeedTurnDot,
	PhysicDefBuff = 20,
	PhysicDefDebuff,
	MagicDefBuff,
	MagicDefDebuff,
	PhysicDamageReduce,
	PhysicDamageAddtion,
	MagicDamageReduce,
	MagicDamageAddtion,
	PhysicCriticalBuff = 30,
	PhysicCriticalDebuff,
	MagicCriticalBuff,
	MagicCriticalDebuff,
	PhysicHitBuff = 40,
	PhysicHitDebuff,
	MagicHitBuff,
	MagicHitDebuff,
	PhysicDodgeBuff = 50,
	PhysicDodgeDebuff,
	MagicDodgeBuff,
	MagicDodgeDebuff,
	Death = 60,
	Silence,        // 혼란
	Stun,           // 행동 불가(기절)
	Sleep,          // 행동 불가(수면)
	Stone,          // 행동 불가(석화)
	Freeze,         // 행동 불가(빙결)
	Posion,         // Turn당 감소(독)
	Burn,           // Turn당 감소(화상)
	SpeedCostUp,    // 속도 코스트 증가
	SpeedCostDown,    // 속도 코스트 감소
	RemoveBuff,     // 버프 제거
	RemoveDebuff,   // 디버프 제거
	RemoveAllBuff,	// 버프/디버프 제거
	/// <summary>
	/// SelfRevive and RandomBuffActive are pinned at 80 and 81, so the status block ending with
	/// RemoveAllBuff at 72 leaves 73 to 79 free.
	/// </summary>
	SelfRevive = 80,// Hp 0되어도 부활(1회 적용)
	RandomBuffActive	= 81,	// 랜덤 버프
	PhysicReflect = 98,
	MagicReflect,
}

public enum eCLASS_TYPE {
	Error = -1,
	Contact = 0,
	Technique,
	Magical,
}

public enum eDECK_SLOT {
	First = 0,
	Second,
	Third,
	End
}

public enum eDICE_RESULT {
	Win = 0,
	Draw,
	Lose,
	Max
}

public enum eDICE_VAL {
	Error = -1,
	/// <summary>
	/// Faces are zero-based: the pip count is the value plus one, so Num4 is 3 and Max is 6.
	/// </summary>
	Num1 = 0,
	Num2,
	Num3,
	Num4,
	Num5,
	Num6,
	Max
}

public enum eFIGHTER_ANI_TYPE {
	Error = -1,
	Attack,
	AttackToIdle,
	AutoSkill,
	AutoSkillToIdle,
	ActiveSkill,
	ActiveSkillToIdle,
	Dead,
	Intrusion,
	Avoid,
}

public enum eGAME_MODE {
	Error = -1,
	PVE = 0,
	PVP,
	Infinity,
}

public enum eGRADE {
	Non = -1,
	D = 0,
	C,
	B,
	A,
	S,
}

public enum eITEM_GRADE {
	Error = -1,
	Normal = 0,
	Rare,
	Unique,
	Epic,
	Legend,
	Max
}

public enum eITEM_PARTS {
	Error = -1,
	Weapon,
	Body,
	Boots,
	Acc,
	Ability,
	Max
}

public enum eJOB_TYPE {
	Error = -1,
	Cook,
	Modele,
	Police,
	FireFighter,
	Singer,
}

public enum eLIST_ALIGN_TYPE {
	Error = -1,
	Index_Descending,
	Index_Ascending,
	Level_Descending,
	Level_Ascending,
	Grade_Descending,
	Grade_Ascending,
	End
}

public enum eLOBBY_BACKGROUND_TYPE {
	Non = 0,
	Base,
	Gradation,
}

public enum eLOBBY_WINDOW_TYPE {
	Non = -1,
	MainLobbyWindow = 0,
	FighterManagerWindow,
	FriendManagerWindow,
	EpisodeSelectRoomWindow,
	StageSelectRoomWindow,
	ReadyRoomWindow,
	StoreManagerWindow,
	GameModeSelectWindow,
	PVPModeReadyWindow,
	InfinityModeReadyWindow,
	ManagerInfoWindow,
	MissionWindow,
	MailboxWindow,
	InventoryWindow,
	EquipmentWindow,
	DiceWindow,
	End
}

public enum ePARTY_SLOT {
	Non	= -1,
	Slot1 = 0,
	Slot2,
	Slot3,
	Slot4,
	Slot5,
	Max
}

public enum ePLAYER_LOAD_DATA_TYPE {
	PlayerData = 0,
	DeckData,
	DiceData,
	ItemData,
	FighterData,
	TrophyData,
	FriendData,
	MailData,
	End,
}

public enum ePOPUP_TYPE {
	Error = -1,
	OK = 0,
	Cancel,
	Close,
	NoYes,
	NoRetry,
	/// <summary>
	/// None is set to 5 explicitly, the same value it would get after NoRetry at 4.
	/// </summary>
	None = 5,
}

public enum ePOPUP_IDS {
	/// <summary>
	/// Button ids run from OK at 0 to Retry at 5, and equal numbers differ in meaning across the
	/// two popup enums: 3 is Yes here but NoYes in ePOPUP_TYPE.
	/// </summary>
	Error = 		-1,
	OK = 			0,
	Cancel =		1,
	Close =			2,
	Yes =			3,
	No =			4,
	Retry =			5,
}

public enum eSCENE_LIST {
	Error = -1,
	Intro = 0,
	Lobby,
}

public enum eSHOP_MENU {
    Shop_Non = -1,
	Shop_Fighter,
	Shop_Ticket,
	Shop_Item,
	Shop_Dice,
	Shop_Gold,
	Shop_Diamond,
}

public enum eSKILL_TARGET_TYPE {
	Error = -1,
	AllyAll = 0,
	AllyFront,
	AllyBack,
	AllyTanker,
	AllyRandom,
	Self,
	/// <summary>
	/// Ally targets take 0 to 5 and enemy targets start at 10, up to EnemyRandom at 16, so the
	/// value alone tells which side is aimed at.
	/// </summary>
	EnemyAll = 10,
	EnemyFront,
	EnemyBack,
	EnemyCenter,
	EnemyTanker,
	EnemyAttacker,
	EnemyRandom,
}

public enum eSKILL_TYPE {
	Error = -1,
	None = 0,
	PhysicAttack,
	MagicAttack,
	PhysicAutoSkill,
	MagicAutoSkill,
	PhysicActiveSkill,
	MagicActiveSkill,
	PassiveSkill,
	ItemOption,
	TurnBuffSkill,
}

public enum eTEAM {
	A = 0,
	B,
	None,
}
