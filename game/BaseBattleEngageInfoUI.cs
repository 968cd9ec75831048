/*
 * Defines the contract for the pre-battle and between-round info UI: subclasses load their own
 * prefab, receive team data, show round numbers and open or close the window, and are driven each
 * frame through OnUpdate. SetParentNode attaches a created object under the scene object named by
 * PARENT_NODE_NAME.
 */
using System;
using UnityEngine;

public abstract class BaseBattleEngageInfoUI
{
    protected const string PARENT_NODE_NAME = "Anchor";

    protected Transform _EngageInfoPrefab;

    public abstract void Initialize();
    public abstract void OnUpdate();
    public abstract void SetupTeamData(eTEAM eTeam, System.Object XMLPVUser);
    public abstract void SetupTeamData(AccountDataEntity MyPVData);
    public abstract void ShowRoundInfo(int Round);

    public abstract void OpenWindow();
    public abstract void CloseWindow();

    protected BaseBattleEngageInfoUI()
    {

    }

    public virtual void OnInfinityEngageInfoTweenComplete()
    {

    }

    protected virtual void SetParentNode(GameObject ChildObj)
    {
        //anchor find
        GameObject ParentObj = GameObject.Find(PARENT_NODE_NAME);
        // Local position and scale are saved first because assigning Transform.parent keeps the
        // world transform and so changes the local values; restoring them keeps the prefab's own
        // layout under the new parent.
        Vector3 LocalPos = ChildObj.transform.localPosition;
        Vector3 LocalSize = ChildObj.transform.localScale;
        //이 오브젝트의 하위로 연결한다.
        ChildObj.transform.parent = ParentObj.transform;
        ChildObj.transform.localPosition = LocalPos;
        ChildObj.transform.localScale = LocalSize;
    }
}
