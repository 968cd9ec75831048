/*
 * Tracks one spawned clone and its timing for EffectManager, which sets it up through Initialize
 * or InitializeForUI, polls Update, and calls OnDestory when Update reports expiry or the play is
 * stopped. A zero or negative Duration leaves the stop time at 0, which Update treats as never
 * expiring.
 */
using UnityEngine;

public class cPlayEffect
{
	public GameObject	_EffectObj;
	public int			_EffID				= EffectManager.EFFECT_ID_ERROR;
	public float		_Duration;
	public float		_Speed;
	
	private float		_EffectStopTime;
	private float		_FadeStartTime;
	
	private bool		_IsParticleDisabled;
	
	public			cPlayEffect()
	{}
	
	public bool Initialize(Transform RootNode, GameObject NewObj, int EffID, float Duration, float Speed)
	{
		_EffectObj	= NewObj;
		_EffID		= EffID;
		
		_Duration	= Duration;
		_Speed		= Speed;
		
		if (null != RootNode)
			NewObj.transform.parent = RootNode;
		
		if (0.0f < _Duration)
		{
			// Example: Duration 2 and Speed 1.5 give a stop time 3 s after Time.time, and with
			// fading on the fade starts 0.3 s earlier, at 2.7 s.
			_EffectStopTime = Time.time + (_Duration * _Speed);
			if( EffectManager.IS_FADE_MODE )
				_FadeStartTime = _EffectStopTime - EffectManager.EFFECT_FADE_TIME;
		}
		else
			_EffectStopTime	= 0.0f;
		
		return true;
	}

	public bool InitializeForUI(GameObject NewObj, int EffectID, float Duration)
	{
		_EffectObj	= NewObj;
		_EffID		= EffectID;
		
		_Duration	= Duration;
		_Speed		= 1.0f;
		
		if (0.0f < _Duration)
		{
			_EffectStopTime = Time.time + (_Duration * _Speed);
			if( EffectManager.IS_FADE_MODE )
				_FadeStartTime = _EffectStopTime - EffectManager.EFFECT_FADE_TIME;
		}
		else
			_EffectStopTime	= 0.0f;
		
		return true;
	}
	
	public bool Update()
	{
		float		cur = Time.time;
		if (0.0f != _EffectStopTime && _EffectStopTime < cur )
			return true;

		if( 0.0f != _FadeStartTime && _FadeStartTime < cur )
		{
			// Alpha falls linearly from 1 to 0 over the fade; 0.15 s into a 0.3 s fade it is 0.5.
			// Particles are told to stop once, guarded by _IsParticleDisabled.
			float 	alpha = 1.0f - (cur - _FadeStartTime) / EffectManager.EFFECT_FADE_TIME;
			cUtility.SetObjectAlphaRecursive( _EffectObj.transform, alpha );
			
			if( !_IsParticleDisabled )
			{
				cUtility.SetParticleEffectDisableRecursive( _EffectObj.transform, EffectManager.EFFECT_FADE_TIME );
				_IsParticleDisabled = true;
			}
		}
		
		
		
		return false;
	}
	
	/// <summary>
	/// Disables the emitter and autoplay without destroying the clone.
	/// </summary>
	public void Stop()
	{
		if (null != _EffectObj.GetComponent<ParticleEmitter> ())
		{
			_EffectObj.GetComponent<ParticleEmitter>().enabled = false;
		}
		
		if (null != _EffectObj.GetComponent<Animation> ())
		{
			_EffectObj.GetComponent<Animation>().playAutomatically = false;
		}
	}

	public void OnDestory()
	{
		MonoBehaviour.Destroy (_EffectObj);
	}
}
