using UnityEngine;

/// <summary>
/// Base of the lobby screens. LobbyUIRoot creates them with new, ticks the shown one and keeps the
/// screen history for Back.
/// </summary>
public abstract class BaseLobbyScr
{
	public abstract void Initialize();
	public abstract void OnUpdate();
	public abstract void Release();
	public abstract void SetShow();
	public abstract void SetHide();
	public abstract void OnBackPressed();
	public abstract void UpdateAccountInfo();
}
