/*
 * Loads effect prefabs once per name into a cache of cEffect entries, spawns clones of them as
 * tracked plays keyed by integer IDs, and destroys each play once it expires or is stopped. Every
 * Play and PlayUI overload looks up the prefab, adding it on a miss, clones it, wraps the clone in
 * a cPlayEffect and stores it under an ID from GetNextIndex. The owner must call Update regularly:
 * at most every 0.1 s of real time it asks each play whether it has finished and destroys the
 * finished or stopped ones. World-space plays are parented under one root object created by the
 * constructor, UI plays under a caller-given parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager
{
	private const string			EFFECT_NODE_NAME = "EffectList";
	
	/// <summary>
	/// Update runs its sweep at most this often, measured in unscaled real time, so expiry and Stop
	/// requests are acted on up to 0.1 s late.
	/// </summary>
	private const float				EFFECTUPDATE_INTERVAL		= 0.1f;
	/// <summary>
	/// GetNextIndex wraps the ID counter back to 0 when it reaches this value, so IDs stay below
	/// it.
	/// </summary>
	private const int				MAX_INDEX					= 2100000000;
	
	/// <summary>
	/// Read by cPlayEffect: fading starts this many seconds before a timed play's stop time, and
	/// particles get this long to die out.
	/// </summary>
	public static float				EFFECT_FADE_TIME			= 0.3f;
	public static bool				IS_FADE_MODE				= true;
	/// <summary>
	/// Returned as the failed ID; it is also -1, which IndexOf returns when the text is absent, and
	/// the name checks use it in that sense.
	/// </summary>
	public static int				EFFECT_ID_ERROR				= -1;
	
	
	/// <summary>
	/// Shared parent for every world-space play and every GetClonedEffect copy, created once per
	/// manager.
	/// </summary>
	private Transform				_EffectRootNode;
		
	private float					_NextUpdateTime;
	
	/// <summary>
	/// Prefab cache keyed by name; each entry counts its AddInstance calls.
	/// </summary>
	private Dictionary<string, cEffect>		_InstanceList		= new Dictionary<string, cEffect>();
	private Dictionary<int, cPlayEffect>	_PlayList			= new Dictionary<int, cPlayEffect>();
	
	/// <summary>
	/// IDs queued for destruction, filled by Update's sweep and by Stop and drained at the end of
	/// each Update that is not throttled; removing inside the foreach would change the dictionary
	/// during enumeration, which throws.
	/// </summary>
	private List<int>				_RemoveList					= new List<int>();
	
	/// <summary>
	/// Next ID to try; it starts at 1, so the first play gets 1.
	/// </summary>
	private int						_CurrIdx					= 1;
	
	public EffectManager()
	{
		_EffectRootNode = (new GameObject (EFFECT_NODE_NAME)).transform;
	}
	
	public void Update()
	{
		// Calls between intervals do nothing, including draining IDs queued by Stop.
		if( _NextUpdateTime > Time.realtimeSinceStartup )
			return;
	
		_NextUpdateTime = EFFECTUPDATE_INTERVAL + Time.realtimeSinceStartup;
		
		cPlayEffect pPlayEffect = null;
		
		foreach(KeyValuePair<int, cPlayEffect>		kvp in _PlayList)
		{
			pPlayEffect = kvp.Value;
			
			if (pPlayEffect.Update ())
				_RemoveList.Add (kvp.Key);
		}
		
		// An ID that is no longer in _PlayList, or that was queued twice, fails TryGetValue and is
		// skipped, so each play is destroyed once.
		for (int i = 0 ; i < _RemoveList.Count ; ++i)
		{
			int		EffectID = _RemoveList[i];
			if (_PlayList.TryGetValue (EffectID, out pPlayEffect))
			{
				pPlayEffect.OnDestory ();
				_PlayList.Remove (EffectID);
			}
		}
		_RemoveList.Clear ();
	}
	
	public int GetInstanceSize()
	{
		return _InstanceList.Count;
	}
	
	/// <summary>
	/// The indexer throws KeyNotFoundException for a name not yet added.
	/// </summary>
	public cEffect GetInstance(string PrefabName)
	{
		return _InstanceList[PrefabName];
	}
	
	public bool AddInstance(string PrefabName)
	{
		// Rejects null or empty names and any name containing "0.0"; IndexOf gives -1
		// (EFFECT_ID_ERROR) only when the text is absent.
		if (null == PrefabName || 0 >= PrefabName.Length || EFFECT_ID_ERROR != PrefabName.IndexOf ("0.0"))
			return false;
		
		cEffect		obj;
		if (false == _InstanceList.TryGetValue (PrefabName, out obj))
		{
			//		추가해도 괜찮다!
			return AddNewInstance (PrefabName);
		}
		// Repeated adds of a cached name only raise its count, so the prefab is loaded once.
		obj.IncInstCnt ();
		return true;
	}
	
	public bool RemoveInstance(string PrefabName)
	{
		cEffect		obj;
		if( false == _InstanceList.TryGetValue (PrefabName, out obj) )
			return false;
		
		// The entry leaves the cache only when its count falls to 0; after two AddInstance calls
		// the first RemoveInstance keeps it and the second removes it. Clones already playing are
		// not touched.
		if (obj.DecInstCnt ())
			return _InstanceList.Remove (PrefabName);
		return true;
	}

	public int GetPlaySize()
	{
		return _PlayList.Count;
	}

	/// <summary>
	/// Plays a clone under a UI parent at LocalPos; it is never put under the manager's root.
	/// </summary>
	public bool PlayUI(Transform Parent, Vector3 LocalPos, string PrefabName, float Duration)
	{
		cEffect		obj = null;
		// A name missing from the cache is loaded on the spot; such an entry starts at count 1,
		// and later plays of it do not raise the count.
		if (!_InstanceList.TryGetValue (PrefabName, out obj) &&
			!TryAddInstanceAndGetEffect (PrefabName, out obj))
			return false;

		GameObject	NewObj = obj.Clone ();
		if (null == NewObj)
		{
			cUtility.Error ("EffectManager::PlayUI Cloned Object Is null!.");
			return false;
		}

		// Setting transform.parent keeps the world pose, which changes the local rotation and
		// scale; saving them first and writing them back makes the clone keep the prefab's local
		// values under Parent.
		Quaternion 	OriginalRot 	= NewObj.transform.localRotation;
		Vector3		OriginalScale 	= NewObj.transform.localScale;

		NewObj.transform.parent 		= Parent;
		NewObj.transform.localPosition 	= LocalPos;
		NewObj.transform.localRotation 	= OriginalRot;
		NewObj.transform.localScale 	= OriginalScale;
		
		cPlayEffect		cur = new cPlayEffect();
		if (null == cur)
		{
			cUtility.Error ("EffectManager::PlayUI cPlayerEffect Alloc Failed!");
			return false;
		}
		
		int EffectID = GetNextIndex ();
		if( false == cur.InitializeForUI (NewObj, EffectID, Duration))
		{
			cUtility.Error ("EffectManager::PlayUI cPlayEffect.Initialize Failed!");
			return false;
		}
		
		_PlayList.Add (EffectID, cur);
		return true;
	}

	public bool PlayUI(string PrefabName, float Duration, out GameObject retObj)
	{
		retObj = null;
		
		int	EffID = 0;
		// The overload below starts the copy with no stop time; it is given Duration here.
		if (false == PlayUI (PrefabName, out retObj, out EffID))
			return false;
		
		// If the ID is found, retObj is read again from the play and the play is restarted with
		// Duration, so its stop and fade times count from now.
		cPlayEffect 	cur;
		if (_PlayList.TryGetValue (EffID, out cur))
		{
			retObj = cur._EffectObj;
			cur.InitializeForUI (retObj, EffID, Duration);
		}
		return true;
	}
	
	/// <summary>
	/// With Duration 0 the play never expires by itself; it is removed only through Stop with the
	/// returned EffectID.
	/// </summary>
	public bool PlayUI(string PrefabName, out GameObject retObj, out int EffectID)
	{
		retObj = null;
		
		cEffect		obj = null;
		EffectID = EFFECT_ID_ERROR;
		
		if (!_InstanceList.TryGetValue (PrefabName, out obj) &&
			!TryAddInstanceAndGetEffect (PrefabName, out obj))
			return false;
		
		GameObject	NewObj = obj.Clone ();
		if( null == NewObj )
		{
			cUtility.Error ("EffectManager::Play Cloned Object Is null!.");
			return false;
		}
		
		cPlayEffect		cur = new cPlayEffect();
		if (null == cur)
		{
			cUtility.Error ("EffectManager::Play cPlayerEffect Alloc Failed!");
			return false;
		}
		
		EffectID = GetNextIndex ();
		if( false == cur.InitializeForUI (NewObj, EffectID, 0.0f))
		{
			cUtility.Error ("EffectManager::Play cPlayEffect.Initialize Failed!");
			return false;
		}
		
		retObj = cur._EffectObj;
		_PlayList.Add (EffectID, cur);
		return true;
	}
	
	/// <summary>
	/// Places the clone at a world position, rotation and scale, then parents it under the root;
	/// Speed stretches the lifetime, since the stop time is Duration times Speed from now.
	/// </summary>
	public bool Play(Vector3 Pos, Quaternion Rot, Vector3 Scale, string PrefabName, float Duration, float Speed = 1.0f)
	{
		cEffect 	obj = null;
		if (false == _InstanceList.TryGetValue (PrefabName, out obj))
		{
			if (!TryAddInstanceAndGetEffect (PrefabName, out obj))
				return false;
		}
		
		GameObject	NewObj = obj.Clone ();
		if(null == NewObj)
		{
			cUtility.Error ("EffectManager::Play Cloned Object Is null!.");
			return false;
		}
		
		NewObj.transform.position	= Pos;
		NewObj.transform.rotation	= Rot;
		NewObj.transform.localScale	= Scale;
		
		cPlayEffect		cur = new cPlayEffect();
		if( null == cur )
		{
			cUtility.Error ("EffectManager::Play cPlayerEffect Alloc Failed!");
			return false;
		}
		
		int EffectID = GetNextIndex ();
		if( false == cur.Initialize (_EffectRootNode, NewObj, EffectID, Duration, Speed))
		{
			cUtility.Error ("EffectManager::Play cPlayEffect.Initialize Failed!");
			return false;
		}
		
		_PlayList.Add (EffectID, cur);
		return true;
	}
	
	public bool Play(Vector3 Pos, Quaternion Rot, string PrefabName, float Duration, out int EffID, float Speed = 1.0f)
	{
		EffID = EFFECT_ID_ERROR;
		
		cEffect		obj = null;
		if (false == _InstanceList.TryGetValue (PrefabName, out obj) &&
			false == TryAddInstanceAndGetEffect (PrefabName, out obj) )
			return false;
		
		GameObject	NewObj = obj.Clone ();
		if (null == NewObj)
		{
			cUtility.Error ("EffectManager::Play Cloned Object Is null!.");
			return false;
		}
		
		// Scale is not set here, so the clone keeps the prefab's scale.
		NewObj.transform.position	= Pos;
		NewObj.transform.rotation	= Rot;
		
		cPlayEffect		cur = new cPlayEffect();
		if( null == cur )
		{
			cUtility.Error ("EffectManager::Play cPlayerEffect Alloc Failed!");
			return false;
		}

		EffID = GetNextIndex ();
		if (false == cur.Initialize (_EffectRootNode, NewObj, EffID, Duration, Speed))
		{
			cUtility.Error ("EffectManager::Play cPlayEffect.Initialize Failed!");
			return false;
		}
		
		_PlayList.Add (EffID, cur);
		return true;
	}
	
	/// <summary>
	/// Same as the overload above with the new ID discarded, so the play can only end by expiring.
	/// </summary>
	public bool Play(Vector3 Pos, Quaternion Rot, string PrefabName, float Duration, float Speed = 1.0f)
	{
		int		EffID = 0;
		return Play (Pos, Rot, PrefabName, Duration, out EffID, Speed);
	}

	/// <summary>
	/// Spawns at the world origin with no rotation and hands back the clone.
	/// </summary>
	public bool Play(string PrefabName, float Duration, out GameObject retObj, float Speed = 1.0f)
	{
		retObj = null;
		
		int EffID = 0;
		if( false == Play( Vector3.zero, Quaternion.identity, PrefabName, Duration, out EffID, Speed ))
			return false;
		
		cPlayEffect 	cur;
		if (_PlayList.TryGetValue (EffID, out cur))
			retObj = cur._EffectObj;
		return true;
	}
	
	/// <summary>
	/// Starts an untimed play at the world origin; it lasts until Stop is called with the returned
	/// EffectID.
	/// </summary>
	public bool Play(string PrefabName, out GameObject retObj, out int EffectID, float Speed = 1.0f)
	{
		retObj = null;
		
		cEffect		obj = null;
		EffectID = EFFECT_ID_ERROR;
		
		if (!_InstanceList.TryGetValue (PrefabName, out obj) &&
			!TryAddInstanceAndGetEffect (PrefabName, out obj))
			return false;
		
		GameObject	NewObj = obj.Clone ();
		if( null == NewObj )
		{
			cUtility.Error ("EffectManager::Play Cloned Object Is null!.");
			return false;
		}
		
		cPlayEffect		cur = new cPlayEffect();
		if (null == cur)
		{
			cUtility.Error ("EffectManager::Play cPlayerEffect Alloc Failed!");
			return false;
		}
		
		EffectID = GetNextIndex ();
		if (false == cur.Initialize (_EffectRootNode, NewObj, EffectID, 0.0f, Speed))
		{
			cUtility.Error ("EffectManager::Play cPlayEffect.Initialize Failed!");
			return false;
		}
		
		retObj = cur._EffectObj;
		_PlayList.Add (EffectID, cur);
		return true;
	}
	
	/// <summary>
	/// Hands out a clone that is not added to _PlayList, so Update never destroys it and no ID
	/// refers to it.
	/// </summary>
	public bool GetClonedEffect(string PrefabName, out GameObject retObj)
	{
		retObj = null;

		cEffect		Effect = null;
		if (false == _InstanceList.TryGetValue (PrefabName, out Effect) &&
			!TryAddInstanceAndGetEffect (PrefabName, out Effect))
			return false;
		
		retObj = Effect.Clone ();
		if (null == retObj)
		{
			cUtility.Error ("EffectManager::GetClonedEffect Cloned Object Is null!.");
			return false;
		}
		
		// The cached prefab had its Renderer disabled in cEffect.Initialize and the clone copies
		// that, so it is turned back on here.
		if (null != retObj.GetComponent<Renderer> ())
			retObj.GetComponent<Renderer> ().enabled = true;
		retObj.transform.parent = _EffectRootNode;
		return true;
	}
	
	/// <summary>
	/// Only queues the ID; the play is destroyed by the next Update that passes the interval check.
	/// Unknown IDs are ignored there, and the result is true in every case.
	/// </summary>
	public bool Stop(int EffID)
	{
		_RemoveList.Add (EffID);
		return true;
	}

	#region Private Fucntions

	private bool AddNewInstance(string PrefabName)
	{
		cEffect		NewInst = new cEffect ();
		// A name that Resources.Load cannot find as a GameObject fails here and leaves the cache
		// unchanged.
		if (false == NewInst.Initialize (PrefabName))
			return false;
		
		_InstanceList.Add (PrefabName, NewInst);
		return true;
	}
	
	private bool TryAddInstanceAndGetEffect(string PrefabName, out cEffect retEffect)
	{
		retEffect = null;
		
		// Same name checks as AddInstance. Callers only reach this after a cache miss, so Add
		// cannot meet a duplicate key.
		if( null == PrefabName || 0 >= PrefabName.Length || EFFECT_ID_ERROR != PrefabName.IndexOf ("0.0") )
			return false;
		
		if (false == AddNewInstance (PrefabName))
			return false;
		
		return _InstanceList.TryGetValue (PrefabName, out retEffect);
	}
	
	/// <summary>
	/// Returns the first ID at or after _CurrIdx that no play uses, then moves past it. Example:
	/// _CurrIdx is 5 and IDs 5 and 6 are live, so 7 is returned and _CurrIdx becomes 8. After
	/// wrapping, 0 can be returned, but never -1.
	/// </summary>
	private int GetNextIndex()
	{
		cPlayEffect		tmp = null;
		while (_PlayList.TryGetValue (_CurrIdx, out tmp))
		{
			_CurrIdx++;
			if (MAX_INDEX <= _CurrIdx)
				_CurrIdx = 0;
		}
		return _CurrIdx++;
	}
	#endregion
}
