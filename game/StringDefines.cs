/// <summary>
/// Holds the game's display text as compile-time string constants, with no methods or state. Item
/// slot names, item option labels and confirmation prompts come in triples that share one stem and
/// differ only in an _E, _K or _C suffix. The _K members carry Korean wording, and the item _E
/// members carry English. The rest of the class is single words, punctuation symbols and digits,
/// each a one-value constant that can be concatenated into composed labels.
/// </summary>
public static class StringDefines
{
    /// <summary>
    /// The slot stems here are WEAPON, PROTECTIVE and ACC, while the accessory's English text is
    /// Ring.
    /// </summary>
    public const string ITEM_EQUIP_TYPE_STRING_WEAPON_E = "Weapon";
    public const string ITEM_EQUIP_TYPE_STRING_WEAPON_K = "무기";
    public const string ITEM_EQUIP_TYPE_STRING_WEAPON_C = "0";

    public const string ITEM_EQUIP_TYPE_STRING_PROTECTIVE_E = "Protective";
    public const string ITEM_EQUIP_TYPE_STRING_PROTECTIVE_K = "방어구";
    public const string ITEM_EQUIP_TYPE_STRING_PROTECTIVE_C = "0";

    public const string ITEM_EQUIP_TYPE_STRING_ACC_E = "Ring";
    public const string ITEM_EQUIP_TYPE_STRING_ACC_K = "장신구";
    public const string ITEM_EQUIP_TYPE_STRING_ACC_C = "0";

    /// <summary>
    /// Every option label ends in a space so a sign and an amount can follow directly; for example,
    /// ITEM_OPTION_TYPE_STRING_UP_ATT_E + ITEM_OPTION_PLUS_STRING + "12" gives "Up Att +12".
    /// </summary>
    public const string ITEM_OPTION_TYPE_STRING_UP_ATT_E = "Up Att ";
    public const string ITEM_OPTION_TYPE_STRING_UP_ATT_K = "상체 공격력 ";
    public const string ITEM_OPTION_TYPE_STRING_UP_ATT_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_DOWN_ATT_E = "Down Att ";
    public const string ITEM_OPTION_TYPE_STRING_DOWN_ATT_K = "하체 공격력 ";
    public const string ITEM_OPTION_TYPE_STRING_DOWN_ATT_C = "0";

    /// <summary>
    /// The HP and MP maximum labels hold identical text in their _E and _K members, unlike the
    /// recovery and other options, whose _K text is Korean.
    /// </summary>
    public const string ITEM_OPTION_TYPE_STRING_HP_ADD_E = "MAX HP ";
    public const string ITEM_OPTION_TYPE_STRING_HP_ADD_K = "MAX HP ";
    public const string ITEM_OPTION_TYPE_STRING_HP_ADD_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_MP_ADD_E = "MAX MP ";
    public const string ITEM_OPTION_TYPE_STRING_MP_ADD_K = "MAX MP ";
    public const string ITEM_OPTION_TYPE_STRING_MP_ADD_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_HP_RECOVER_E = "HP Recover ";
    public const string ITEM_OPTION_TYPE_STRING_HP_RECOVER_K = "HP 회복력 ";
    public const string ITEM_OPTION_TYPE_STRING_HP_RECOVER_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_MP_RECOVER_E = "MP Recover ";
    public const string ITEM_OPTION_TYPE_STRING_MP_RECOVER_K = "MP 회복력 ";
    public const string ITEM_OPTION_TYPE_STRING_MP_RECOVER_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_SKILL_ATT_E = "Skill Att ";
    public const string ITEM_OPTION_TYPE_STRING_SKILL_ATT_K = "스킬 공격력 ";
    public const string ITEM_OPTION_TYPE_STRING_SKILL_ATT_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_DODGE_ADD_E = "Dodge Probability ";
    public const string ITEM_OPTION_TYPE_STRING_DODGE_ADD_K = "회피 확률 ";
    public const string ITEM_OPTION_TYPE_STRING_DODGE_ADD_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_CRITICAL_ADD_E = "Critical Increase ";
    public const string ITEM_OPTION_TYPE_STRING_CRITICAL_ADD_K = "크리티컬 확률 ";
    public const string ITEM_OPTION_TYPE_STRING_CRITICAL_ADD_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_DAMAGE_REDUCE_E = "Damage Reduce ";
    public const string ITEM_OPTION_TYPE_STRING_DAMAGE_REDUCE_K = "데미지 감소 ";
    public const string ITEM_OPTION_TYPE_STRING_DAMAGE_REDUCE_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_UP_DEF_E = "Up Def ";
    public const string ITEM_OPTION_TYPE_STRING_UP_DEF_K = "상체 방어력 ";
    public const string ITEM_OPTION_TYPE_STRING_UP_DEF_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_DOWN_DEF_E = "Down Def ";
    public const string ITEM_OPTION_TYPE_STRING_DOWN_DEF_K = "하체 방어력 ";
    public const string ITEM_OPTION_TYPE_STRING_DOWN_DEF_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_SKILL_DEF_E = "Skill Def ";
    public const string ITEM_OPTION_TYPE_STRING_SKILL_DEF_K = "스킬 방어력 ";
    public const string ITEM_OPTION_TYPE_STRING_SKILL_DEF_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_ALL_STAT_E = "All Stat ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_STAT_K = "모든 스텟 ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_STAT_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_ALL_ATT_E = "All Att ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_ATT_K = "모든 공격력 ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_ATT_C = "0";

    public const string ITEM_OPTION_TYPE_STRING_ALL_DEF_E = "All Def ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_DEF_K = "모든 방어력 ";
    public const string ITEM_OPTION_TYPE_STRING_ALL_DEF_C = "0";

    /// <summary>
    /// ITEM_OPTION_PLUS_STRING holds the same text as SYMBOL_PLUS, so either one produces the same
    /// result when concatenated; the minus sign is a plain hyphen.
    /// </summary>
    public const string ITEM_OPTION_PLUS_STRING = "+";
    public const string ITEM_OPTION_MINUS_STRING = "-";

    /// <summary>
    /// Each prompt below is a yes-or-no confirmation question whose Korean text sits in the _K
    /// member.
    /// </summary>
    public const string INVENTORY_ITEM_MOUNTING_MESSAGE_STRING_E = "";
    /// <summary>
    /// The embedded \n puts a parenthesised warning about the currently equipped item on a second
    /// line of the message.
    /// </summary>
    public const string INVENTORY_ITEM_MOUNTING_MESSAGE_STRING_K = "아이템을 장착 하시겠습니까?\n(주의 : 기존 장착 아이템은 파괴됩니다.)";
    public const string INVENTORY_ITEM_MOUNTING_MESSAGE_STRING_C = "";

    public const string INVENTORY_ITEM_SELL_MESSAGE_STRING_E = "";
    public const string INVENTORY_ITEM_SELL_MESSAGE_STRING_K = "아이템을 판매 하시겠습니까?";
    public const string INVENTORY_ITEM_SELL_MESSAGE_STRING_C = "";

    public const string INVENTORY_ITEM_ENCHANT_MESSAGE_STRING_E = "";
    public const string INVENTORY_ITEM_ENCHANT_MESSAGE_STRING_K = "아이템을 강화 하시겠습니까?";
    public const string INVENTORY_ITEM_ENCHANT_MESSAGE_STRING_C = "";

    public const string FIGHTER_SELL_MESSAGE_STRING_E = "";
    public const string FIGHTER_SELL_MESSAGE_STRING_K = "파이터를 판매하시겠습니까?";
    public const string FIGHTER_SELL_MESSAGE_STRING_C = "";

    /// <summary>
    /// The dice prompts cover selling and equipping. DICEROOM_ITEM_NONE_SELECTED is a statement
    /// rather than a question, saying that no dice is selected.
    /// </summary>
    public const string DICEROOM_SELL_MESSAGE_STRING_E = "";
    public const string DICEROOM_SELL_MESSAGE_STRING_K = "주사위를 판매 하시겠습니까?";
    public const string DICEROOM_SELL_MESSAGE_STRING_C = "";

    public const string DICEROOM_EQUIP_MESSAGE_STRING_E = "";
    public const string DICEROOM_EQUIP_MESSAGE_STRING_K = "주사위를 장착하시겠습니까?";
    public const string DICEROOM_EQUIP_MESSAGE_STRING_C = "";

    public const string DICEROOM_ITEM_NONE_SELECTED_E = "";
    public const string DICEROOM_ITEM_NONE_SELECTED_K = "선택된 주사위가 없습니다.";
    public const string DICEROOM_ITEM_NONE_SELECTED_C = "";

    public const string WORD_UPPER_MAX = "MAX";

    /// <summary>
    /// SYMBOL_OPEN_SQUAE_BRACKET, a count, SYMBOL_FOWARD_SLASH, a limit and
    /// SYMBOL_CLOSE_SQUAE_BRACKET concatenate to text such as "[3/5]".
    /// </summary>
    public const string SYMBOL_OPEN_SQUAE_BRACKET = "[";
    public const string SYMBOL_CLOSE_SQUAE_BRACKET = "]";
    public const string SYMBOL_FOWARD_SLASH = "/";
    public const string SYMBOL_SPACE = " ";
    /// <summary>
    /// SYMBOL_LOW_X is a lowercase x, so appending a number gives multiplier text such as "x3".
    /// </summary>
    public const string SYMBOL_LOW_X = "x";
    public const string SYMBOL_PLUS = "+";
    public const string SYMBOL_COLON = ":";
    /// <summary>
    /// SYMBOY_ASTERISK uses the SYMBOY prefix rather than SYMBOL_, so a search for SYMBOL_ will not
    /// find it.
    /// </summary>
    public const string SYMBOY_ASTERISK = "*";
    /// <summary>
    /// Each SYMBOL_NUM_n holds the one-character text of digit n, so SYMBOL_NUM_7 is "7"; numbers
    /// of 10 or more need two or more of these joined in order.
    /// </summary>
    public const string SYMBOL_NUM_0 = "0";
    public const string SYMBOL_NUM_1 = "1";
    public const string SYMBOL_NUM_2 = "2";
    public const string SYMBOL_NUM_3 = "3";
    public const string SYMBOL_NUM_4 = "4";
    public const string SYMBOL_NUM_5 = "5";
    public const string SYMBOL_NUM_6 = "6";
    public const string SYMBOL_NUM_7 = "7";
    public const string SYMBOL_NUM_8 = "8";
    public const string SYMBOL_NUM_9 = "9";
}
