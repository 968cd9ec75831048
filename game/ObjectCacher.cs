/*
 * Caches prefabs loaded from Resources by name and hands out clones of them. Each ObjectCacherData
 * loads its prefab once, disables the source's root Renderer and stops its Animation, and every
 * clone turns rendering back on and starts its animation. ObjectCacher keeps one entry per name.
 * InitialAddObject preloads from a separate prefab path, TryAddObejctAndGetCloneObject loads on
 * demand using the name as the Resources path, and CloneObject clones only names that are already
 * cached. Clear destroys each cached source and empties the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectCacherData
{
    public string  _Name;
    public string  _PrefabPath;
    public GameObject _Inst;

    public bool Initialize( string Name , string PrefabPath )
    {
        _Name = Name;
        _PrefabPath = PrefabPath;
        _Inst = null;

        // The result is the load result. On false, _Inst stays null.
        return LoadObject();
    }

    public GameObject CloneObject()
    {
        if (null == _Inst)
        {
			cUtility.Error("ObjectCacheData::CloneObject() - 캐싱을 미리 하지 않은 것으로보이는 오브젝트 발생 Name:" , _Name , " Prefab:" , _PrefabPath , string.Empty, string.Empty, string.Empty );

            // A request for an entry whose load failed or was cleared logs an error and tries the
            // load once more. It returns null if that fails too.
            if (false == LoadObject())
            {
                return null;
            }
        }
        
        // The clone is placed at the origin with no rotation, so callers position it themselves.
        GameObject CloneObj = GameObject.Instantiate(_Inst , Vector3.zero , Quaternion.identity );

        if (null != CloneObj.GetComponent<Animation>())
        {
            // The cached source had playAutomatically turned off, so each clone turns it back on
            // and plays its default clip.
            CloneObj.GetComponent<Animation>().playAutomatically = true;
            CloneObj.GetComponent<Animation>().Play();
        }

        if (null != CloneObj.GetComponent<Renderer>())
        {
            // LoadObject hid the root Renderer on the cached source, so clones show it again.
            CloneObj.GetComponent<Renderer>().enabled = true;
        }

        return CloneObj;
    }

    private bool LoadObject()
    {
        // The as-cast gives null both when the path is missing and when the asset is not a
        // GameObject.
        _Inst = Resources.Load(_PrefabPath) as GameObject;
        if (null == _Inst)	{ return false; }

        if (null != _Inst.GetComponent<Renderer>())
        {
            _Inst.GetComponent<Renderer>().enabled = false;
        }

        if (null != _Inst.GetComponent<Animation>())
        {
            _Inst.GetComponent<Animation>().Stop();
            _Inst.GetComponent<Animation>().playAutomatically = false;
        }

        return true;
    }

    public void Clear()
    {
		GameObject.Destroy (_Inst);
		_Inst = null;
    }
}

public class ObjectCacher
{
    private   Dictionary<string, ObjectCacherData>  _Objects = new Dictionary<string, ObjectCacherData>();

    public ObjectCacher()
    {
       
    }

    public bool InitialAddObject(string Name, string PrefabPath)
    {
        // A null or empty name or path counts as success, and nothing is cached.
        if (null == Name || 0 >= Name.Length || null == PrefabPath || 0 >= PrefabPath.Length)
        {
            return true;
        }

        ObjectCacherData Data = null;

        // An existing name returns true without reloading, even if a different path is passed; the
        // first path registered stays.
        if (_Objects.TryGetValue(Name, out Data))
        {
            return true;
        }

        Data = new ObjectCacherData();
        // On a failed load nothing is added, so a later call with the same name tries again.
        if (false == Data.Initialize(Name, PrefabPath))
        {
            return false;
        }

        _Objects.Add(Name, Data);

        return true;
    }

    public bool TryAddObejctAndGetCloneObject(string Name, out GameObject refObject)
    {
         refObject = null;

         ObjectCacherData Data = null;
         // A cached name returns true even when CloneObject gives back null, so callers should
         // still check refObject.
         if (_Objects.TryGetValue(Name, out Data))
         {
             refObject = Data.CloneObject();
             
             return true;
         }

         Data = new ObjectCacherData();
         // The name serves as both the dictionary key and the Resources path.
         if( false == Data.Initialize(Name, Name ) )
         {
             return false;
         }

         _Objects.Add(Name, Data);

         refObject = Data.CloneObject();
        
         return true;
    }

    public int GetSize()
    {
        return _Objects.Count;
    }

    public ObjectCacherData GetPrefabData(string Name)
    {
        ObjectCacherData Data = null;
        if (_Objects.TryGetValue(Name, out Data))
        {
            return Data;
        }

        return null;
    }

    public GameObject CloneObject(string Name)
    {
        ObjectCacherData Data = GetPrefabData(Name);
        if (null != Data)
        {
          return  Data.CloneObject();
        }
        
        return null;
    }

    public void Clear()
    {
        // Each cached source is destroyed before the entries are removed.
        foreach (KeyValuePair<string, ObjectCacherData> pairData in _Objects)
        {
            pairData.Value.Clear();
        }

        _Objects.Clear();
    }
}
