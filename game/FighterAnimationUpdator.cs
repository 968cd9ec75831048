/*
 * Plays a fighter's animation clips on a Unity Animation component and tracks when the current
 * clip type started, so callers can ask when it will end. Initialize must run first: it stores the
 * card's animation data and finds the Animation component on the transform or, if there is none,
 * in its children. Each call to CharacterAnimationUpdate maps the fighter animation type to a clip
 * name and plays it, but it records a new start time only when the type changes.
 * GetAnimationEndTime and IsEndedAnimation use that start time plus clip length divided by speed.
 */
using UnityEngine;

public class FighterAnimationUpdator
{
    private   XMLFighterCardAniDataDataSetEntity _AniData;
    private UnityEngine.Animation _Animation;

    private float                      _fAniStartTime;
    /// <summary>
    /// Starts at Error, so the first CharacterAnimationUpdate call with any real type counts as a
    /// change and records a start time. Until then GetAnimationEndTime returns false for every
    /// other type.
    /// </summary>
    private eFIGHTER_ANI_TYPE  _eCurrAniType = eFIGHTER_ANI_TYPE.Error;
    
    public FighterAnimationUpdator()
    {
    }

    public void Initialize(Transform Trans , XMLFighterCardAniDataDataSetEntity AniData  )
    {
        _AniData   = AniData;
        // The children are searched only when the transform itself has no Animation. If neither
        // lookup finds one, _Animation stays null.
        _Animation = Trans.GetComponent<Animation>();

        if( null == _Animation )
        {
            _Animation = Trans.GetComponentInChildren<Animation>();
        }
    }

    public void CharacterAnimationUpdate(eFIGHTER_ANI_TYPE Ty, float AniSpeed = 1.0f)
    {
        // The start time resets only when the type changes, although the speed and Play are
        // applied on every call. Example: Attack requested at 5.0 and again at 5.5 keeps a start
        // of 5.0.
        if (_eCurrAniType != Ty)
        {
            _eCurrAniType = Ty;

            _fAniStartTime = Time.time;
        }

        string AnimationName = GetAnimationClipName(Ty);

        // Speed is set before Play on every call, so a new AniSpeed takes effect even partway
        // through a clip. The end-time methods read this same speed back.
        _Animation[AnimationName].speed = AniSpeed;

        _Animation.Play(AnimationName);
    }

    public bool GetAnimationEndTime(eFIGHTER_ANI_TYPE Ty, out float retEndTime)
    {
        retEndTime = 0.0f;

        // Only the tracked type has a known start time, so asking about any other type gives false
        // with retEndTime left at 0.
        if (_eCurrAniType != Ty)
        {
            return false;
        }

        string AnimationName = GetAnimationClipName(Ty);
        
        // End time is start time plus clip length over speed. Example: start 10, speed 2, length 1.5
        // gives an end time of 10.75.
        retEndTime = _fAniStartTime + ( _Animation[AnimationName].length / _Animation[AnimationName].speed );
        return true;
    }


    /// <summary>
    /// Same length over speed as the end time, without the start offset.
    /// </summary>
    public float GetAnimationTimeLength(eFIGHTER_ANI_TYPE Ty)
    {
        string AnimationName = GetAnimationClipName(Ty);
        // Example: a clip of length 1.5 at speed 2 lasts 0.75 seconds.
        return _Animation[AnimationName].length / _Animation[ AnimationName ].speed;
    }

    public void RewindAnimation(eFIGHTER_ANI_TYPE Ty)
    {
        string AnimationName = GetAnimationClipName(Ty);
        // Rewind restarts the named clip but leaves _fAniStartTime alone, so end-time checks still
        // count from the last type change.
        _Animation.Rewind(AnimationName);
    }

    public AnimationClip GetAnimationClip(eFIGHTER_ANI_TYPE Ty)
    {
        string AnimationName = GetAnimationClipName(Ty);
        return _Animation.GetClip(AnimationName);
    }

    public void SetEnabled(bool bEnable)
    {
        // Stop runs whatever the flag is, so both disabling and enabling halt the playing clip.
        // playAutomatically and enabled then follow the flag together.
        _Animation.Stop();
        _Animation.playAutomatically = bEnable;
        _Animation.enabled = bEnable;
    }

    public bool IsEndedAnimation(eFIGHTER_ANI_TYPE Ani)
    {
        float fEndTime;
        // A false result means the asked type is not the current one, and that case counts as
        // already ended.
        if( false == GetAnimationEndTime(Ani, out fEndTime) )
        {
            return true;    // 해당 모션을 취하지 않았다
        }

        // The comparison is strict, so at exactly the end time the animation still counts as
        // running.
        if(Time.time > fEndTime)
        {
            return true;    // 진행중인 애니메이션 완료 시간이 시스템 시간보다 이르다
        }

        return false;
    }
    
    /// <summary>
    /// Each fighter animation type maps to its own clip-name field in the card's animation data.
    /// </summary>
    private string GetAnimationClipName(eFIGHTER_ANI_TYPE Ty)
    {
        switch(Ty)
        {
            case eFIGHTER_ANI_TYPE.Attack:             return _AniData.Str_Attack;              
            case eFIGHTER_ANI_TYPE.AttackToIdle:       return _AniData.Str_AttackToIdle;        
            case eFIGHTER_ANI_TYPE.AutoSkill:          return _AniData.Str_AutoSkill;           
            case eFIGHTER_ANI_TYPE.AutoSkillToIdle:    return _AniData.Str_AutoSkillToIdle;     
            case eFIGHTER_ANI_TYPE.ActiveSkill:        return _AniData.Str_ActiveSkill;         
            case eFIGHTER_ANI_TYPE.ActiveSkillToIdle:  return _AniData.Str_ActiveSkillToIdle;   
            case eFIGHTER_ANI_TYPE.Dead:               return _AniData.Str_Dead;                
            case eFIGHTER_ANI_TYPE.Intrusion:          return _AniData.Str_Intrusion;           
            case eFIGHTER_ANI_TYPE.Avoid:              return _AniData.Str_Avoid;               

            // Any other type, including Error, is reported through cUtility.Error and falls
            // through to the empty name below.
            default: cUtility.Error("AnimationUpdator::GetAnimationClipName() - AnimationType:" , Ty.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty); break;
        }

        return string.Empty;
    }
}
