/*
 * Plays one effect clip on an AudioSource it adds to itself under the camera at a fixed 0.6
 * volume, and destroys itself once nothing is playing, removing its name from the manager's map.
 * SetStop starts a 0.1 s linear fade that ends in Stop.
 */
using UnityEngine;

/// <summary>
/// Sound player.
/// 개별 사운드 재생을 담당
/// </summary>
public class SoundPlayer : MonoBehaviour 
{
	public static float s_SOUNDSTOP_INTERVAL = 0.1f;
    public static float s_EFFECTSOUND_VOL = 0.6f;

    public AudioSource	_Audio;
	public AudioClip	_TargetClip;
	public bool			_bLoop = false;
	
	public float _StopCompleteTime = 0;
	public float _PlayStartTime = 0;

    public SoundManager _SoundMgr;
	// Use this for initialization
	void Start () 
	{
        Camera CurrCam = Camera.main;
        if(null == CurrCam) CurrCam = Camera.allCameras[0];
        transform.parent = CurrCam.transform;

        _Audio = this.gameObject.AddComponent<AudioSource>();
        _Audio.loop = _bLoop;
        _Audio.playOnAwake = false;
		_Audio.clip = _TargetClip;
        _Audio.volume = s_EFFECTSOUND_VOL;
		_PlayStartTime = Time.realtimeSinceStartup;
        _Audio.Play();
	}
	
    void Update()
    {
		if(0 != _StopCompleteTime)
		{
			// Half way through the fade UseVolum is 0.5, giving 0.5 * 0.6 = 0.3.
			float UseVolum = (_StopCompleteTime - Time.realtimeSinceStartup) / s_SOUNDSTOP_INTERVAL;
			_Audio.volume =  UseVolum * s_EFFECTSOUND_VOL;
			
			if(0 >= UseVolum)
			{
				_Audio.Stop();
			}
		}
		
		if(false == _Audio.isPlaying)
		{
			_SoundMgr._mapPlayingList.Remove(this.name);
			Destroy(gameObject);
		}
    }

	public void SetStop()
	{
		_StopCompleteTime = Time.realtimeSinceStartup + s_SOUNDSTOP_INTERVAL;
	}
}
