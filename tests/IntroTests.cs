/*
 * Drives the intro scene through GameDriver and checks what it shows and saves: version and logo,
 * the language chooser, nickname checks, account creation into the lobby, and the escape quit box.
 * Each test makes its own GameDriver in a using block, so it gets a fresh save folder that is
 * deleted at the end. Restart inside a test starts the program again on that same folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The intro jobs as a new user meets them. Each test starts on an English machine (LANG; the
/// Application stand-in reads it on each access) and restores LANG afterwards.
/// </summary>
public class IntroTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor body, so this captures the caller's LANG
	/// before the constructor overwrites it, and Dispose can put it back.
	/// </summary>
	readonly string _Lang = Environment.GetEnvironmentVariable("LANG");

	public IntroTests()
	{
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("LANG", _Lang);
	}

	static string Logo()
	{
		return GameObject.Find("sprLogoText").GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void IntroShowsVersionAndLogoOfMachineLanguage()
	{
		using (GameDriver game = new GameDriver())
		{
			Assert.Equal(CurrentBundleVersion.version, game.Text("lbVersion"));
			Assert.Equal("logo_txt_eng", Logo());
			Assert.Equal("Touch to Start", game.Text("BtnTouchStart"));
			Assert.False(game.IsShown("LanguageSelect"));	// no account: no choice, the machine decides

			// The language is only read on a start, so Restart is needed before the Korean logo
			// and start text can appear.
			Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
			game.Restart();
			Assert.Equal("logo_txt_kor", Logo());
			Assert.Equal("화면을 터치하세요", game.Text("BtnTouchStart"));
		}
	}

	[Fact]
	public void LanguageChoiceSwitchesIntroAndIsKeptInOptions()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			// With an account saved, the restarted intro offers the language buttons that the
			// first test finds absent.
			game.Restart();
			game.Tap("BtnLangKor");
			Assert.Equal("logo_txt_kor", Logo());
			Assert.Equal("화면을 터치하세요", game.Text("BtnTouchStart"));

			game.Restart();		// read back from GameOption.xml
			Assert.Equal(eLanguage.Kor, cXMLUtil.GetGameOption()._eLang);
			Assert.Equal("언어", game.Text("lbLanguage"));
			game.Tap("BtnLangEng");
			Assert.Equal("logo_txt_eng", Logo());
			Assert.Equal("Language", game.Text("lbLanguage"));
		}
	}

	[Fact]
	public void BadNicknamesAreRefusedAndCancelClosesAccountScreen()
	{
		using (GameDriver game = new GameDriver())
		{
			game.Tap("BtnTouchStart");
			Assert.True(game.IsShown("AccountCreate"));
			// One character over the configured maximum, so the length check fails whatever the
			// setting's value is.
			string tooLong = new string('a', cXMLUtil.GetGameSetting().i_MaxNickLength + 1);
			string[] nicks = { "", tooLong, "Ab cd", "Ab\"cd", "Ab'cd" };
			// Paired with nicks by index: the empty name, the over-long name, then a space and two
			// kinds of quote, each expecting its own refusal message.
			eNET_MESSAGE_TYPE[] messages = { eNET_MESSAGE_TYPE.NickMustInput, eNET_MESSAGE_TYPE.NickLength,
				eNET_MESSAGE_TYPE.UserNameInvalid, eNET_MESSAGE_TYPE.UserNameInvalid, eNET_MESSAGE_TYPE.UserNameInvalid };
			for (int i = 0; i < nicks.Length; ++i)
			{
				game.Type("lbNickName", nicks[i]);
				game.Tap("BtnOK");
				Assert.Equal(NetMessageList.Get(messages[i]), game.Text("TextMessage"));
				game.Tap("OneButton");
				Assert.False(game.IsShown("TextMessage"));
			}
			// Refused names must leave no trace: no file in the save folder and no save data in
			// memory.
			Assert.Empty(Directory.GetFiles(game.SaveDir));
			Assert.Null(XMLLoadManager.s_Instance._GameSaveData);

			game.Tap("BtnCancel");
			Assert.False(game.IsShown("AccountCreate"));
		}
	}

	[Fact]
	public void NewAccountReachesLobby()
	{
		using (GameDriver game = new GameDriver())
		{
			game.Tap("BtnTouchStart");
			game.Type("lbNickName", "Hero");
			game.Tap("BtnOK");
			// The loading scene shows right after OK and is gone after three simulated seconds,
			// when the lobby shows the new account with 0 gold and 10 tickets.
			Assert.True(game.IsShown("LoadingUI"));
			game.Wait(3);
			Assert.False(game.IsShown("LoadingUI"));
			Assert.Equal("Hero", game.Text("lbUserName"));
			Assert.Equal("0", game.Text("lbGold"));
			Assert.Equal("10", game.Text("lbTicket"));
			foreach (string file in new string[] { "Version.xml", "Account.xml", "CharList.xml", "GameOption.xml" })
				Assert.True(File.Exists(Path.Combine(game.SaveDir, file)), file);
		}
	}

	[Fact]
	public void StartAgainGoesStraightToLobby()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			game.Restart();
			game.Tap("BtnTouchStart");
			// A complete save skips account creation on a second start and goes straight to
			// loading.
			Assert.False(game.IsShown("AccountCreate"));
			game.Wait(3);
			Assert.Equal("Hero", game.Text("lbUserName"));

			// a save with a file missing asks for a new account
			File.Delete(Path.Combine(game.SaveDir, "CharList.xml"));
			game.Restart();
			game.Tap("BtnTouchStart");
			Assert.True(game.IsShown("AccountCreate"));
		}
	}

	static void AskToQuitAndSayNo(GameDriver game)
	{
		game.PressEscape();
		Assert.Equal(new string[] { "Quit Application?", "YES", "NO" }, EngineHost.GuiTexts);
		// No node is named NO, so GameDriver.Tap falls back to the quit box button with that text;
		// afterwards the box is gone and no quit was requested.
		game.Tap("NO");
		Assert.Empty(EngineHost.GuiTexts);
		Assert.False(EngineHost.QuitRequested);
	}

	[Fact]
	public void EscapeAsksToQuitInIntroAndLobby()
	{
		using (GameDriver game = new GameDriver())
		{
			AskToQuitAndSayNo(game);
			game.CreateAccount("Hero");
			AskToQuitAndSayNo(game);
		}
	}
}
