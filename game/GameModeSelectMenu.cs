/*
 * Wraps the mode-select node found under a given root and hides it once found; _IsActive starts
 * true so that first SetHide really deactivates the node, and repeat show or hide calls return
 * early.
 */
using UnityEngine;

public class GameModeSelectMenu : BaseDialog
{
    private const string MODE_SELECT_NODE = "ModeSelect";

    private Transform _Root;
    public bool _IsActive = true;

    public void Initialize(Transform Root)
    {
        _Root = cUtility.FindObjectByName(Root, MODE_SELECT_NODE);
        SetHide();
    }

    public override void SetShow()
    {
        if (_IsActive) { return; }
        _IsActive = true;
        _Root.gameObject.SetActive(_IsActive);
    }

    public override void SetHide()
    {
        if(!_IsActive) { return; }
        _IsActive = false;
         _Root.gameObject.SetActive(_IsActive);
    }
}
