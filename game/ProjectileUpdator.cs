/*
 * Fires and advances one fighter's projectiles. Initialize must run first to store the owning AI
 * and prefab data, because both are dereferenced when firing. The public ProjectileFire maps a
 * skill type to a projectile prefab name and speed, then clones that effect through the effect
 * manager. It wraps the clone in a ProjectileObject that starts at the owner's slot position and
 * adds it to the list. ProjectiltUpdate advances every projectile and drops those whose _Object
 * has become null.
 */
using UnityEngine;

public class ProjectileUpdator
{
	public enum eSKILL_SEQUENCE
	{
		None = -1,
		Start,
		Move,
		Attack,
	}

	BaseAI							_AIParent;
	System.Collections.Generic.List< ProjectileObject >	_ProjectileList								= new System.Collections.Generic.List< ProjectileObject >();
	System.Collections.Generic.List< ProjectileObject >	_RemoveProjectileObjList					= new System.Collections.Generic.List< ProjectileObject >();
	XMLFighterPrefabListDataSetEntity _PrefabData;
	
	public bool					_isExSkill											= false;

	public ProjectileUpdator()
	{
	}
	
	public void					Initialize( BaseAI AI, FighterAnimationUpdator AniUpdator, 
											XMLFighterPrefabListDataSetEntity PrefabData )
	{
		_AIParent				= AI;
		_PrefabData				= PrefabData;
	}

	public void					ProjectileFire( eSKILL_TYPE SkillTy, BaseAI Target, BaseSkillParam Param )
	{
		string Str;
		float Speed;

		// Physical and magical variants of each category share one prefab and speed. Any other
		// skill type fires nothing.
		switch( SkillTy )
		{
		case eSKILL_TYPE.PhysicAttack:
			Str					= _PrefabData.Str_Attack_Projectile;
			Speed				= _PrefabData.f_Attack_Projectile_Speed;
			break;

		case eSKILL_TYPE.MagicAttack:
			Str					= _PrefabData.Str_Attack_Projectile;
			Speed				= _PrefabData.f_Attack_Projectile_Speed;
			break;

		case eSKILL_TYPE.PhysicAutoSkill:
			Str					= _PrefabData.Str_AutoSkill_Projectile;
			Speed				= _PrefabData.f_AutoSkill_Projectile_Speed;
			break;

		case eSKILL_TYPE.MagicAutoSkill:
			Str					= _PrefabData.Str_AutoSkill_Projectile;
			Speed				= _PrefabData.f_AutoSkill_Projectile_Speed;
			break;

		case eSKILL_TYPE.PhysicActiveSkill:
			Str					= _PrefabData.Str_ActiveSkill_ProjectileObject;
			Speed				= _PrefabData.f_ActiveSkill_Projectile_Speed;
			break;

		case eSKILL_TYPE.MagicActiveSkill:
			Str					= _PrefabData.Str_ActiveSkill_ProjectileObject;
			Speed				= _PrefabData.f_ActiveSkill_Projectile_Speed;
			break;

		default:			
			return;
		}

		ProjectileFire( Str, Target, Param, Speed );
	}

	void						ProjectileFire( string Prefab, BaseAI Target, BaseSkillParam Param, 
												float Speed )
	{
		GameObject			Object;

		// If the effect manager cannot supply a clone, nothing is fired and nothing is reported.
		if(	GameManager.GetInst()._EffectMgr.GetClonedEffect( Prefab, out Object ) == true )
		{
			ProjectileObject	NewObj					= new ProjectileObject();

			NewObj.Initialize( _AIParent._SlotTrans.localPosition, Speed, Object, Target, Param );

			_ProjectileList.Add( NewObj );
		}
	}

	public void					ProjectiltUpdate(  )
	{	
		// Finished projectiles are collected into a second list and removed after the loop,
		// because removing from a List inside foreach throws InvalidOperationException.
		foreach( ProjectileObject Elem in _ProjectileList )
		{
			Elem.Update();
			
			if( Elem._Object == null )
			{
				_RemoveProjectileObjList.Add( Elem );
			}
		}

		foreach( ProjectileObject Elem in _RemoveProjectileObjList )
		{	
			_ProjectileList.Remove( Elem );
		}

		// Clearing the list stops removed elements from carrying over into the next update.
		_RemoveProjectileObjList.Clear();
	}
}
