/*
 * Shows the Infinity mode result window. Initialize instantiates the result prefab, hangs it under
 * the anchor, hides both the win and lose text nodes, and wires the exit button to
 * GameUIInteraction's OK handler. WindowOpen activates the window and then one text node for a
 * team A or team B winner, or neither for any other value.
 */
using UnityEngine;
using System.Diagnostics.Contracts;

public class InfinityBattleResultUI : BaseBattleResultUI
{
    private const string RESULT_UI_PREFAB_PATH = "UIPrefab/BattleUISets/HUDGameResult";
    private const string GAME_RESULT_WIN_NODE_NAME = "txtWin";
    private const string GAME_RESULT_LOSE_NODE_NAME = "txtLose";
    private const string BTN_EXIT_NAME = "ResultExit";

    private Transform _GameResultNodeWin;
    private Transform _GameResultNodeLose;

    public override void Initialize()
    {
        GameObject INSTANCE_WINDOW = UnityEngine.Resources.Load(RESULT_UI_PREFAB_PATH) as GameObject;
        _GameResultNode = GameObject.Instantiate(INSTANCE_WINDOW).transform;
        SetParentNode();

        _GameResultNodeWin = cUtility.FindObjectByName(_GameResultNode, GAME_RESULT_WIN_NODE_NAME);
        // Both texts start hidden, so WindowOpen only has to turn one of them on.
        _GameResultNodeWin.gameObject.SetActive(false);

        _GameResultNodeLose = cUtility.FindObjectByName(_GameResultNode, GAME_RESULT_LOSE_NODE_NAME);
        _GameResultNodeLose.gameObject.SetActive(false);

        // An exit click sends FUNC_NAME_OK to the GameManager object and so runs the same OK path
        // that returns to the lobby.
        SetButtonMessageEvent(_GameResultNode, BTN_EXIT_NAME, GameUIInteraction.FUNC_NAME_OK);
    }

    public override void OnUpdate()
    {
    }

    public override void WindowOpen(eTEAM eWiner, int ExpGain, int Gold)
    {
        // The window root is activated before the result text, so the chosen text becomes visible
        // together with it.
        _GameResultNode.gameObject.SetActive(true);
        ShowResult(eWiner);
    }

    public override void WindowClose()
    {
        _GameResultNode.gameObject.SetActive(false);
    }


    private void ShowResult(eTEAM eWiner)
    {
        if (eTEAM.A == eWiner)
        {
            _GameResultNodeWin.gameObject.SetActive(true);
        }
        else if (eTEAM.B == eWiner)
        {
            _GameResultNodeLose.gameObject.SetActive(true);
        }
        else
        {
        }
    }
}
