/*
 * Plays one background track on an AudioSource attached to the main camera and short effects on
 * throwaway SoundPlayer objects. CreateSoundMgr builds a persistent GameObject whose component
 * registers itself as s_Inst. Effect clips must be cached with AddClip before PlayEffect can find
 * them, while PlayBGM caches its own. PlayBGM and StopBGM only record the wanted track or start a
 * fade; Update does the actual starting and fading each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	public static SoundManager s_Inst;
	const string SOUNDMGR_NAME = "AudioManager";
	
	public string						_CurrBGM = "";
	public bool							_IsLoopBGM = false;
	public Dictionary<string,AudioClip> _mapSoundClip = new Dictionary<string, AudioClip>();
	public Dictionary<string,SoundPlayer> _mapPlayingList = new Dictionary<string, SoundPlayer>();

	/// <summary>
	/// Counts starts of the current track since PlayBGM reset it; once it is above zero, a
	/// non-looping track is not restarted after it ends.
	/// </summary>
	public int							_PlayCnt = 0;
	public bool							_IsMute = false;
	public AudioSource					_CamAudio = null;
    public int							_Idx = 0;
    /// <summary>
    /// Zero means no fade; otherwise the realtime at which the camera source's fade-out reaches
    /// silence.
    /// </summary>
    public float						_BGMStopCompleteTime = 0;

    const float BGM_STOP_DELAY = 0.5f;
	private const float SAME_TIME_INTERVAL = 0.1f;

    private SoundManager()
	{
		s_Inst = this;
	}

	public static void CreateSoundMgr()
	{
		if(null == s_Inst)
		{
			GameObject Obj = new GameObject(SOUNDMGR_NAME);
			Obj.AddComponent<SoundManager>();
			DontDestroyOnLoad(Obj);
		}
	}

	public void Start()
	{
		_Idx = 0;
		CreateAudioSourceOnMainCamera();
	}

	public void CreateAudioSourceOnMainCamera()
	{
		Camera CurrCam = Camera.main;
		if(null == CurrCam) CurrCam = Camera.allCameras[0];

		// 메인카메라에 AudioSource가 없는지 확인
		if(null == CurrCam.GetComponent<AudioSource>()) 
		{
            _CamAudio = CurrCam.gameObject.AddComponent<AudioSource>();
			cUtility.Assert(_CamAudio);
		}

		_CamAudio = CurrCam.GetComponent<AudioSource>();
		_CamAudio.playOnAwake = true;
    }
	
	void Update()
	{
		// Starts the pending track only while the camera source is silent, so a track chosen
		// during a fade begins after the fade stops the old one.
		if( false == _CamAudio.isPlaying && "" != _CurrBGM)
		{
			if(0 < _PlayCnt && false == _IsLoopBGM) return;
			AudioClip FindClip;
			if(null != _CurrBGM && _mapSoundClip.TryGetValue(_CurrBGM,out FindClip))
			{
				if( false == _IsMute )_CamAudio.volume = 1.0f;
				_CamAudio.clip = FindClip;
				_CamAudio.loop = _IsLoopBGM;
				_CamAudio.Play();
				_PlayCnt++;
			}
		}

		// BGM Stop 처리
		if(_BGMStopCompleteTime != 0)
		{
			// Volume falls linearly to zero: with the fade set to end at T + 0.5, at T + 0.25 it
			// is 0.25 / 0.5 = 0.5.
			float PlayBGMVolum = (_BGMStopCompleteTime - Time.realtimeSinceStartup) / BGM_STOP_DELAY;

			if( false == _IsMute )_CamAudio.volume = PlayBGMVolum;

			if(0 >= PlayBGMVolum)
			{
				_CamAudio.Stop();
				_BGMStopCompleteTime = 0;
				if( false == _IsMute )_CamAudio.volume = 1.0f;
            }
        }
	}
	
	// ******************************************
	// 일단은 사운드 파일을 로딩해놓고 사용하자
	// ******************************************
	public bool AddClip(string SoundID,string Sound = "")
	{
		string Snd = Sound;
		if("" == Sound)
			Snd = SoundID;

		// An already cached ID returns true without reloading, even if a different resource path
		// is passed.
		if(_mapSoundClip.ContainsKey(SoundID)) return true;

		AudioClip NewClip = (Resources.Load(Snd) as AudioClip);
		if(null == NewClip)
			return false;

		_mapSoundClip.Add(SoundID,NewClip);
		return true;
	}
	
	public void PlayBGM(string Sound,bool bReplay)
	{
		if(_IsMute)
		{
			return;
		}
		if(Sound == _CurrBGM) return;

		AddClip(Sound);

		// Fades out only when the track is being cleared or another one was set; the new one is
		// started later by Update.
		if("" == Sound || "" != _CurrBGM)
		{
			// Stop된 상태가 아니라면 바로 종료
			if(_CamAudio.isPlaying)
			{
				_BGMStopCompleteTime = Time.realtimeSinceStartup + BGM_STOP_DELAY;
			}
			else{
				_CamAudio.Stop();
			}
		}

		_CurrBGM = Sound;
		_IsLoopBGM = bReplay;
		_PlayCnt = 0;
	}
	
	public void StopBGM()
	{
		if("" != _CurrBGM)
		{
			// Stop된 상태가 아니라면 바로 종료
			if(true == _CamAudio.isPlaying)
			{
				_BGMStopCompleteTime = Time.realtimeSinceStartup + BGM_STOP_DELAY;
            }
            else{
				_CamAudio.Stop();
            }
            _CurrBGM = "";
		}
	}
	
	public string PlayEffect(Vector3 Pos,string Sound,bool bLoop = false)
	{
		if(_IsMute)
		{
			return "";
		}

		AudioClip FindClip = null;

		if(null == Sound || "" == Sound)
			return "";

		if(!_mapSoundClip.TryGetValue(Sound,out FindClip))
		{
			cUtility.Error("Target Sound Was Not Found! - '",Sound,"'");
			return "";
		}

        // Refuses the effect if any playing key contains its name and started less than 0.1 s ago,
        // so "hit" also matches "hit_big_3".
        if( IsPlayObjectExistSameTime(Sound) )
        {
            return "";
        }

		// The counter suffix keeps the name unique, and that name is both the map key and the
		// handle returned for StopSound.
		GameObject Obj = new GameObject(Sound + "_" + _Idx);
		_Idx++;
		SoundPlayer Player = Obj.AddComponent<SoundPlayer>();
		Player._TargetClip = FindClip;
		Player._bLoop = bLoop;
        Player._SoundMgr = this;
		_mapPlayingList.Add(Obj.name,Player);

        Player.transform.position = Pos;
        return Obj.name;
	}
	
	public void StopSound(string StopSoundName)
	{
		if(null == StopSoundName)
			return;
		if("" == StopSoundName)
			return;
		SoundPlayer StopSound;
		if(_mapPlayingList.TryGetValue(StopSoundName,out StopSound))
		{
			StopSound.SetStop();
		}
		_mapPlayingList.Remove(StopSoundName);
	}
	
	public void SetMute(bool IsMute)
	{
		_IsMute = IsMute;
		if(_IsMute)
		{
			foreach(KeyValuePair<string,SoundPlayer> kvp in _mapPlayingList)
			{
				kvp.Value.SetStop();
			}
			_mapPlayingList.Clear();
			// Muting stops all effects with their short fade, silences the camera source and drops
			// any BGM fade in progress.
			_CamAudio.volume = 0.0f;
            _BGMStopCompleteTime = 0.0f;
		}
		else{
            _CamAudio.volume = 1.0f;
        }
	}

	bool IsPlayObjectExistSameTime(string Name)
	{
		foreach( string key in _mapPlayingList.Keys )
		{
			if( key.Contains(Name) )
			{
				SoundPlayer Player = _mapPlayingList[key];
				if( SAME_TIME_INTERVAL > (Time.realtimeSinceStartup - Player._PlayStartTime) )
				{
					return true;
				}
			}
		}
		return false;
	}
}
