using UnityEngine;

/// <summary>
/// Play settings handed from scene to scene: the chosen game mode, the scene the loading scene opens
/// next, and the battle toggles (auto skill, 2x speed, replay). Plain static storage survives scene
/// loads, so every scene may call CreateInstance and gets the same instance.
/// </summary>
public class StaticStageInfo
{
	public static StaticStageInfo s_Inst = null;

	public eGAME_MODE _eGameMode = eGAME_MODE.Error;
	// 처음에는 배속 x2, 오토배틀 On (GameManager.Awake)
	public bool _IsAutoSkill = true;
	public bool _Is2XSpeed = true;
	public bool _IsReplayMode = false;
	public string _TargetSceneLoadName = null;

	public static void CreateInstance()
	{
		if (null == s_Inst)
			s_Inst = new StaticStageInfo();
	}
}
