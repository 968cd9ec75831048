using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the console start does: a fresh save folder, IntroGUI first, taps on nodes,
/// frames on the simulated clock. Restart() is a new start of the program on the same save folder.
/// </summary>
public class GameDriver : IDisposable
{
	public readonly string SaveDir;

	public GameDriver()
	{
		SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(SaveDir);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", SaveDir);
		Restart();
	}

	/// <summary>What a new process starts with: no static state, IntroGUI loaded, one frame run.</summary>
	public void Restart()
	{
		ClearStatic(typeof(XMLLoadManager), "s_Instance");
		ClearStatic(typeof(NetMessageList), "s_Instance");
		ClearStatic(typeof(StaticStageInfo), "s_Inst");
		ClearStatic(typeof(SimplePopup), "s_Instance");
		ClearStatic(typeof(SimplePopup), "s_PopupStringDatas");
		ClearStatic(typeof(IntroLanguageSelector), "s_Inst");
		ClearStatic(typeof(CrossShockModule), "s_TriedApps");
		EngineHost.Start("IntroGUI");
		EngineHost.RunFrame();
	}

	static void ClearStatic(Type type, string field)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, null);
	}

	public void Wait(float seconds)
	{
		EngineHost.RunSeconds(seconds);
	}

	/// <summary>Taps the first active node of that name, or the quit box's button of that text.</summary>
	public void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (null != go)
			UICamera.Tap(go);
		else
		{
			Assert.Contains(name, EngineHost.GuiTexts);
			EngineHost.ClickGuiButton(name);
		}
		EngineHost.RunFrame();
		EngineHost.RunFrame();
	}

	public void Type(string name, string text)
	{
		GameObject.Find(name).GetComponent<UILabel>().text = text;
	}

	public void PressEscape()
	{
		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.RunFrame();
		EngineHost.RunFrame();
	}

	public bool IsShown(string name)
	{
		return null != GameObject.Find(name);
	}

	/// <summary>Text of the active node's label (on the node or its child "Label").</summary>
	public string Text(string name)
	{
		Transform node = GameObject.Find(name).transform;
		UILabel label = node.GetComponent<UILabel>();
		if (null == label)
			label = node.Find("Label").GetComponent<UILabel>();
		return label.text;
	}

	/// <summary>Intro start, nickname, OK, then the loading scene into the lobby.</summary>
	public void CreateAccount(string nick)
	{
		Tap("BtnTouchStart");
		Type("lbNickName", nick);
		Tap("BtnOK");
		Wait(3);
	}

	public AccountDataEntity Account
	{
		get { return cXMLUtil.GetAccountData(); }
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(SaveDir, true);
	}
}
