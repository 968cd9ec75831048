/*
 * Base for the end-of-battle result window. A subclass instantiates the window into
 * _GameResultNode, SetParentNode moves it under the anchor node, and the button helpers find named
 * buttons beneath it. WindowOpen receives the winner and rewards, and WindowClose hides the
 * window.
 */
using UnityEngine;

public abstract class BaseBattleResultUI
{
    protected const string PARENT_NODE_NAME = "Anchor";

    protected const string GAME_RESULT_WINDOW_NODE_NAME = "11 GameResult";

    protected Transform _GameResultNode;

    public abstract void Initialize();
    public abstract void OnUpdate();
    public abstract void WindowOpen(eTEAM eWiner, int ExpGain, int Gold);
    public abstract void WindowClose();


    protected BaseBattleResultUI()
    {
    }
    protected virtual void SetParentNode()
    {
        //anchor find
        GameObject ParentObj = GameObject.Find(PARENT_NODE_NAME);
        // Saved and restored because setting parent recomputes the local values from the unchanged
        // world transform.
        Vector3 LocalPos = _GameResultNode.localPosition;
        Vector3 LocalSize = _GameResultNode.localScale;
        //이 오브젝트의 하위로 연결한다.
        _GameResultNode.parent = ParentObj.transform;
        _GameResultNode.localPosition = LocalPos;
        _GameResultNode.localScale = LocalSize;
    }

    protected void SetButtonMessageEvent(Transform RootNode, string BtnNodeName, string FuncName)
    {
        // Buttons are searched under _GameResultNode, so it must already be set; the
        // UIButtonMessage then calls FuncName on the GameManager object, where the
        // GameUIInteraction handlers live.
        Transform BtnNode = cUtility.FindObjectByName(_GameResultNode, BtnNodeName);
        UIButtonMessage BtnMsg = BtnNode.GetComponent<UIButtonMessage>();
        BtnMsg.target = GameManager.GetInst().gameObject;
        BtnMsg.functionName = FuncName;
    }

    protected void SetButtonDisable(Transform RootNode, string BtnNodeName)
    {
        Transform BtnNode = cUtility.FindObjectByName(_GameResultNode, BtnNodeName);
        // Deactivating the node hides the button and stops it from receiving clicks.
        BtnNode.gameObject.SetActive(false);
    }
}
