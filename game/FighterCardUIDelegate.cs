/*
 * View of one fighter's card, handed back by GameUIDelegate.OnFighterAdded and driven by battle
 * code: HP and AP bars, damage and attack animations, buff icons tracked by the index OnAddBuff
 * returns, and the card's transforms.
 */
using UnityEngine;

public interface FighterCardUIDelegate
{
    void SetShowUIBars(bool bShow);
    void OnUpdateHP(float CurrHP, float MaxHP);
    void OnUpdateAP(float CurrAP, float MaxAP);
    void PlayDamaged();
    void OnAttackStart();
    void OnAttackEnd();
    void RemoveFighter();
    void OnAddBuff(string IconSpriteName, out int BuffIndex);
    void ReleaseBuff(int BuffIndex);
    Transform GetSlotTrans();
    Transform GetFighterCardTrans();
    bool IsDamageTweening(bool SetStopIfTweening = false);
}
