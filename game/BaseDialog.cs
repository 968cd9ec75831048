using UnityEngine;

/// <summary>
/// Base of the lobby dialogs and menus, which are plain classes created with new: each one shows
/// and hides its own node tree.
/// </summary>
public abstract class BaseDialog
{
	public abstract void SetShow();
	public abstract void SetHide();
}
