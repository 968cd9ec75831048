/*
 * Runs the replacement of the B team in battle. The outgoing team is updated until every member
 * has finished dying; after a fixed delay those AIs are released and the incoming team is forced
 * into the Intrusion state. Once every incoming AI is back in Idle, the battle delegate is
 * notified. SetupFighterIntrusion and SetupRemoveWaitBTeamAI supply the two lists. OnUpdate,
 * called each frame, works on the outgoing list while one is set and on the incoming list
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class FighterIntrusionUpdator
{
    /// <summary>
    /// SetupFighterIntrusion adds this offset to each incoming card's slot height.
    /// </summary>
    private static float  FIGHTER_HIDE_Y_POS = 1500.0f;

    /// <summary>
    /// Seconds between the moment all outgoing fighters have finished dying and their release
    /// together with the incoming Intrusion state.
    /// </summary>
    private static float  INTRUSION_START_DELAY = 1.5f;

    private     List<BaseAI> _vecRemoveWaitBTeamAI;

    private     List<BaseAI> _vecCurrBTeamAI;

    private      BattleDelegate          _pBattleDelegate;

    /// <summary>
    /// Zero means the code is still waiting for the deaths to finish. Any other value is the time
    /// at which the swap happens.
    /// </summary>
    private                float                          _IntrusionStartTime;

    public FighterIntrusionUpdator()
    {
    }

    public void Initialize(BattleDelegate pDelegate)
    {
        _pBattleDelegate = pDelegate;
    }    

    public void OnUpdate()
    {
        // The incoming list is checked only after the outgoing list has been cleared, so the
        // entrance waits for the old team to go.
        if( null != _vecRemoveWaitBTeamAI )
        {
            RemoveOldBTeamAIs();
        }
        else
        {
            CheckIntrusionComplete();
        }
    }

    public void SetupFighterIntrusion( List<BaseAI> vecCurrBTeam )
    {
        _vecCurrBTeamAI = vecCurrBTeam;
        Vector3 Pos;
        foreach( BaseAI AI in _vecCurrBTeamAI ) 
        {
            // The slot's local position is copied and raised, and only the card transform moves;
            // the slot keeps its place.
            Pos = AI._SlotTrans.localPosition;
            Pos.y += FIGHTER_HIDE_Y_POS;
            AI._CardTrans.localPosition = Pos;
        }        
    }

    public void SetupRemoveWaitBTeamAI(List<BaseAI> vecOldBTeam )
    {
        _vecRemoveWaitBTeamAI = vecOldBTeam;
    }

    private void RemoveOldBTeamAIs()
    {
        // A nonzero start time means all deaths are done, so the code waits for the clock instead
        // of updating the old AIs.
        if (0 != _IntrusionStartTime)
        {
            if (_IntrusionStartTime <= Time.time)
            {
                foreach (BaseAI AI in _vecRemoveWaitBTeamAI)
                {
                    AI.Release();
                }

                // Clearing the outgoing list moves OnUpdate over to CheckIntrusionComplete from
                // the next call on.
                _vecRemoveWaitBTeamAI = null;
                _IntrusionStartTime = 0;

                // 등장 모션 시키기
                foreach (BaseAI AI in _vecCurrBTeamAI)
                {
                    AI.SetForceState(eAI_STATUS.Intrusion);
                }
            }
        }
        else
        {
            // 모두 사망 처리가 될때까지 대기 후 퇴장 시작 시간 설정
            bool IsAllDeadCompleted = true;

            foreach (BaseAI AI in _vecRemoveWaitBTeamAI)
            {
                // Each outgoing AI is updated so its death can progress. The loop stops at the
                // first AI that is not finished, so the AIs after it are not updated this frame.
                AI.OnUpdate();
                if (false == AI.IsDeadCompleted())
                {
                    IsAllDeadCompleted = false;
                    break;
                }
            }

            if (true == IsAllDeadCompleted)
            {
                // Example: if the last death completes at 20.0, the release and entrance happen at
                // 21.5 or later.
                _IntrusionStartTime = Time.time + INTRUSION_START_DELAY;
            }
        }
    }

    private void CheckIntrusionComplete()
    {
        bool IsAllWaitComplete = true;

        foreach (BaseAI AI in _vecCurrBTeamAI)
        {
            AI.OnUpdate();
            // As with the deaths, the loop stops at the first AI not yet Idle, so later AIs skip
            // their update for this frame.
            if (eAI_STATUS.Idle != AI._eStatus)
            {
                IsAllWaitComplete = false;
                break;
            }
        }

        if (true == IsAllWaitComplete)
        {
            _pBattleDelegate.OnFighterIntrusionComplete();
            // The delegate is notified once, and then the incoming list is dropped.
            _vecCurrBTeamAI = null;
        }
    }
}
