/*
 * Holds one prefab loaded from Resources, with its animation, particle emitter and renderer
 * switched off so clones start inactive, plus a use count that EffectManager raises and lowers.
 */
using UnityEngine;


	public class cEffect
	{
		public GameObject	_Instance;
		
		public int 			_IncCnt;
		
		public cEffect()
		{
		}
		
		public bool	Initialize(string Prefab)
		{
			_Instance = Resources.Load (Prefab) as GameObject;
			if (null == _Instance)
			{
				return false;
			}
			
			
			if (null != _Instance.GetComponent<Animation>())
			{
				_Instance.GetComponent<Animation>().playAutomatically = false;
				_Instance.GetComponent<Animation>().Stop();
			}
			
			if (null != _Instance.GetComponent<ParticleEmitter>())
			{
				_Instance.GetComponent<ParticleEmitter>().enabled = false;
			}

			if (null != _Instance.GetComponent<Renderer> ())
				_Instance.GetComponent<Renderer> ().enabled = false;

			_IncCnt = 1;
			return true;
		}
		
		public GameObject Clone()
		{
			return MonoBehaviour.Instantiate(_Instance, Vector3.zero, Quaternion.identity);
		}
		
		public void IncInstCnt()
		{
			_IncCnt++;
		}
		
		/// <summary>
		/// Returns true once the count reaches 0 or below, telling the caller to drop the entry.
		/// </summary>
		public bool DecInstCnt()
		{
			_IncCnt--;
			if( 0 >= _IncCnt )
				return true;
			
			return false;
		}
	}
