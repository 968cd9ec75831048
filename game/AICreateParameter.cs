using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Everything FighterCreateFactory gathers to build one fighter AI: team and slot, fighter and grade,
/// level and skill levels, equipped items and, for NPCs, the stage balance row.
/// </summary>
public class AICreateParameter
{
	public eTEAM eTeam;
	public int Index;
	public int IndexInFighterList;
	public int FighterID;
	public eGRADE Grade;
	public Vector3 ScaleByLook;
	public BattleDelegate pDelegate;
	public XMLStageBalanceListDataSetEntity pBalanceData;

	public int Level;
	public int Exp;
	public int AutoSkillLv;
	public int ActiveSkillLv;
	public int PassiveSkillLv;

	// weapon, body, boots, acc, ability
	public List<int> vecItemEquip = new List<int>();
}
