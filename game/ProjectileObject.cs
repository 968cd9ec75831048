/*
 * Moves an effect object toward a target AI by a fixed step on each Update call. On arrival it
 * destroys the object and hands the carried skill parameter to the target. Initialize must run
 * first to set the object, start position, speed, target and parameter.
 */
using UnityEngine;

public class ProjectileObject
{
    public GameObject          _Object;
    public BaseSkillParam      _SkillParamData;

    private BaseAI             _TargetAI;

    /// <summary>
    /// This is distance per Update call, not per second, because no frame time is applied.
    /// </summary>
    private float              _fSpeed = 1.0f;
       
    public ProjectileObject()
    {

    }

    public void Initialize( Vector3 StartPos , float fSpeed , GameObject EffectObj , BaseAI TargetAI , BaseSkillParam SkillParam )
    {
        _Object = EffectObj;
        _Object.transform.localPosition = StartPos;
        _SkillParamData = SkillParam;
        _TargetAI = TargetAI;

        _fSpeed = fSpeed;
    }

    public void Update()
    {
        if( null == _Object )
        {
            return;
        }

        // The target position is read again on every call, so the projectile follows a moving
        // target.
        Vector3 TargetPos    = _TargetAI.GetTargetDamagePosition();
        Vector3 MoveDistance = TargetPos - _Object.transform.localPosition;
        // The projectile flies level: a height gap is neither closed nor counted in the distance.
        MoveDistance.y       = 0;
        
        Vector3 vecNormal    = MoveDistance;
        // When the horizontal distance is zero the normal is a zero vector, so nothing moves, but
        // the 0.03 check below still ends the flight.
        vecNormal.Normalize();
        vecNormal.y          = 0;

        Vector3 vecSpeed        = vecNormal * _fSpeed;

        _Object.transform.localPosition += vecSpeed;

        // Arrival is tested against the distance measured before this step. Example: 0.5 remaining
        // at speed 1 means the step overshoots, and the projectile ends on this same call.
        if (MoveDistance.magnitude < vecSpeed.magnitude ||
            0.03f > MoveDistance.magnitude)
        {
            GameObject.Destroy(_Object);
            _Object = null;

            // The target receives the parameter with a true flag, unlike the false used for
            // passive and item parameters.
            _TargetAI.AddSkillParameter(_SkillParamData, true);
        }
    }
}
