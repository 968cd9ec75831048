/*
 * Holds the shared state for a battle's in-game HUD: two dictionaries map slot index to fighter
 * card UI for team A and team B, plus the background transform found by name. Initialize must run
 * before AddFighter, SetUIFighterKO or SetFighterSkillReadyState, because it creates the
 * dictionaries those methods read. Release drops the background reference and clears the shared
 * fighter card cache. Subclasses supply timer, score and round handling through the abstract
 * methods, and the constructor records which mode each subclass serves.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseBattleContentsUI
{
    public enum eCONTENT_UI_TYPE
    {
        Error = -1,
        PVE = 0,
        PVP = 1,
        Collabo = 2,
        Infinity = 3,
        CardBattle = 4,
    }


    protected const int MAX_SELECT_FIGHTER_COUNT = 3;
    protected static string PARENT_NODE_NAME = "10 HUD";
    private static string GAME_BG = "GameBackGround";

    protected Dictionary<int, FighterCardUI> _mapATeamFighter;
    protected Dictionary<int, FighterCardUI> _mapBTeamFighter;

    public Transform _Background;
    public eCONTENT_UI_TYPE _eUIType;

    public abstract void OnGameTimerCountStart(float StartTime);
    public abstract void OnGameTimerCountStop(float EndedTime);
    public abstract void OnScoreUpdate(int ScoreVal);
    public abstract void SetNextRoundEngageState();

    protected BaseBattleContentsUI(eCONTENT_UI_TYPE Ty)
    {
        _eUIType = Ty;
    }

    public virtual void Initialize()
    {
        //BattleGameUI Setup
        _mapATeamFighter = new Dictionary<int, FighterCardUI>();
        _mapBTeamFighter = new Dictionary<int, FighterCardUI>();

        // GameObject.Find returns null when no active object has this name, so the scene must
        // contain one or this line throws.
        _Background = GameObject.Find(GAME_BG).transform;
    }

    public virtual void OnUpdate()
    {
    }

    public virtual void Release()
    {
        _Background = null;
        FighterCardUI.ReleaseCacheData();
    }

    public virtual void OnBossDamaged(float CurHP, float MaxHP)
    {
    }

    public virtual void SetUIFighterKO(eTEAM Team, int Slot, bool IsDie)
    {
        FighterCardUI eachFighter;
        // Only team A slots are looked up; a team B request, or a slot with no card, does nothing.
        if ((eTEAM.A == Team) && (_mapATeamFighter.TryGetValue(Slot, out eachFighter)))
        {
            eachFighter.OnDead();
        }
    }

    public virtual void SetFighterSkillReadyState(int SlotNum, bool IsReady)
    {
        FighterCardUI eachFighter;
        // A slot with no registered team A card is ignored rather than throwing.
        if (false == _mapATeamFighter.TryGetValue(SlotNum, out eachFighter))
        {
            return;
        }

        eachFighter.SetEnableSkillTouchArea(IsReady);
    }

    public FighterCardUIDelegate AddFighter(eTEAM eTeam, int SlotIndex, int FighterID, eGRADE Grade, int Level, string FighterName)
    {
        // Any team other than A is stored in the B dictionary.
        Dictionary<int, FighterCardUI> eachTeam = (eTEAM.A == eTeam) ? _mapATeamFighter : _mapBTeamFighter;
        FighterCardUI NewFighter = new FighterCardUI();
        // Dictionary.Add throws if the slot is already taken in that team, so ClearFighterTeam
        // must run before a slot is filled again.
        eachTeam.Add(SlotIndex, NewFighter);

        XMLFighterPrefabListDataSetEntity EntityData = cXMLUtil.GetXMLFighterPrefabData(FighterID);
        NewFighter.Initialize(eTeam, SlotIndex, Level, Grade, EntityData);

        return NewFighter;
    }
    public void ClearFighterTeam(eTEAM eTeam)
    {
        Dictionary<int, FighterCardUI> TargetTeam = null;
        if (eTEAM.A == eTeam)
        {
            TargetTeam = _mapATeamFighter;
        }
        else
        {
            TargetTeam = _mapBTeamFighter;
        }

        // Only the map entries are removed; the cards themselves get no release call here.
        TargetTeam.Clear();
    }
}
