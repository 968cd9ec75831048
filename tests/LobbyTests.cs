/*
 * Drives the lobby screens through GameDriver after a fresh account is made, checking HUD text,
 * popups and what survives a restart. Tests open screens by tapping node names, answer message
 * boxes with OneButton or IButton_2, and read labels back. Values kept in the account or fighter
 * data are set directly on the live objects to reach edge cases quickly. Reload starts the program
 * again on the same save folder and logs in, so values checked after it come from the save files.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Lobby jobs as a new user does them: the console start with an account made, then taps.
/// Times kept with DateTime.Now (ticket refill, ad cooldown) are moved back in the account instead of waited.
/// </summary>
public class LobbyTests
{
	/// <summary>
	/// One minute in DateTime ticks: 60 × 10,000,000 = 600,000,000, used to move stored times back
	/// by whole minutes.
	/// </summary>
	const long MINUTE = 60 * TimeSpan.TicksPerSecond;

	static GameDriver NewLobby()
	{
		// The caller owns the returned driver and must dispose it, which deletes its save folder.
		GameDriver game = new GameDriver();
		game.CreateAccount("Hero");
		return game;
	}

	static string Msg(eNET_MESSAGE_TYPE type)
	{
		// Passes the table message through cUtility.CheckNewLineCodeBuild before it is compared
		// with label text.
		return cUtility.CheckNewLineCodeBuild(NetMessageList.Get(type));
	}

	/// <summary>Starts the program again on the same save and logs in: what was saved comes back.</summary>
	static void Reload(GameDriver game)
	{
		game.Restart();
		game.Tap("BtnTouchStart");
		game.Wait(3);
	}

	[Fact]
	public void MainScreenBringsASpentTicketBackAfterSevenMinutes()
	{
		using (GameDriver game = NewLobby())
		{
			game.Account._Tickets = 9;
			// Six of the seven refill minutes are gone, leaving one, which the timer shows as
			// (0:59) because some time passes before the frame reads the clock.
			game.Account._LastTicketAddTime = DateTime.Now.Ticks - 6 * MINUTE;
			game.Wait(0.2f);
			Assert.Equal("9", game.Text("MainScr/HUDContent/lbTicket"));
			Assert.Equal("(0:59)", game.Text("MainScr/HUDContent/Lb_Timer"));

			// One more minute back makes seven in all, so the ninth ticket becomes the tenth and
			// the timer stops at (0:00).
			game.Account._LastTicketAddTime -= MINUTE;
			game.Wait(0.2f);
			Assert.Equal("10", game.Text("MainScr/HUDContent/lbTicket"));
			Assert.Equal("(0:00)", game.Text("MainScr/HUDContent/Lb_Timer"));
			Assert.Equal("Hero", game.Text("MainScr/HUDContent/lbUserName"));

			Reload(game);
			Assert.Equal(10, game.Account._Tickets);
			// With the ticket count full, the saved refill time is expected to read 0 after the
			// reload.
			Assert.Equal(0, game.Account._LastTicketAddTime);
		}
	}

	[Fact]
	public void TicketRefillCarriesTheRestOfTheTime()
	{
		using (GameDriver game = NewLobby())
		{
			// 15 minutes away with 7: two tickets, and the minute left over counts towards the next.
			game.Account._Tickets = 7;
			// The leftover minute plus six more complete the next ticket, so the timer shows just
			// under six minutes, (5:59).
			game.Account._LastTicketAddTime = DateTime.Now.Ticks - 15 * MINUTE;
			game.Wait(0.5f);
			Assert.Equal("9", game.Text("MainScr/HUDContent/lbTicket"));
			Assert.Equal("(5:59)", game.Text("MainScr/HUDContent/Lb_Timer"));
		}
	}

	[Fact]
	public void CharacterSettingShowsEachPartySlot()
	{
		using (GameDriver game = NewLobby())
		{
			// Only the third party slot gets level 3, so the loop expects "3" at index 2 and "1"
			// elsewhere.
			cXMLUtil.GetFighterDataByFighterIndex(2)._Level = 3;
			game.Tap("Btn_CharacterSetting");
			string[] names = { "Chef", "Police Officer", "Firefighter", "Singer", "Model" };
			string lastHP = null;
			for (int i = 0; i < 5; ++i)
			{
				game.Tap("CharSlot_" + (i + 1));
				Assert.Equal(names[i], game.Text("Frame_01/Txt_CharName"));
				Assert.Equal(names[i], game.Text("Frame_04/Txt_CharName"));
				Assert.Equal(i == 2 ? "3" : "1", game.Text("Frame_04/Txt_Lv"));
				// Each slot must show a different HP from the slot before it, so a stat panel that
				// does not refresh on selection fails here.
				Assert.NotEqual(lastHP, game.Text("Lb_HP/lbValue"));
				lastHP = game.Text("Lb_HP/lbValue");
			}
			// After the loop the fifth slot is selected, so this is that fighter's auto skill.
			Assert.Equal("Sound Wave", game.Text("Txt_AutoSkill/Txt_Skill"));

			game.Tap("Btn_StatSwitch");
			Assert.False(game.IsShown("Frame_04"));
			Assert.True(game.IsShown("Frame_04_PopUp"));
			game.Tap("Btn_StatSwitch");
			Assert.True(game.IsShown("Frame_04"));
			Assert.False(game.IsShown("Frame_04_PopUp"));

			game.Tap("Btn_AutoSkillInfo");
			// The info popup's label must hold the English description of skill 110 after new-line
			// conversion.
			Assert.Equal(cUtility.CheckNewLineCodeBuild(cXMLUtil.GetXMLSkillDataByID(110).Str_DescE), game.Text("PopUp_SkillInfo/Label"));
			game.Tap("PopUp_SkillInfo");
			Assert.False(game.IsShown("PopUp_SkillInfo"));
		}
	}

	[Fact]
	public void SkillEnchantTakesGoldRaisesTheLevelAndStopsAtTheLast()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_CharacterSetting");
			game.Tap("Btn_AutoSkillUp");
			// A new account has 0 gold, so the first enchant is refused before any confirm box.
			game.Tap("Btn_PowUp");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.NotEnoughGold), game.Text("TextMessage"));
			game.Tap("OneButton");

			game.Account._Gold = 100;
			game.Tap("Btn_PowUp");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.EnchantConfirm), game.Text("TextMessage"));
			// IButton_2 accepts the confirm box. Gold goes 100 − 20 = 80 for the first level, and
			// the next cost shown is 40.
			game.Tap("IButton_2");
			Assert.Equal("80", game.Text("CharacterSetting/HUDContent/lbGold"));
			Assert.Equal("2", game.Text("Txt_AutoSkill/Txt_Lv"));
			Assert.Equal("40", game.Text("Frame_03_PopUp_01(Clone)/Txt_Cost"));

			game.Tap("Btn_PowUp");
			game.Tap("IButton_2");
			Assert.Equal("3", game.Text("Txt_AutoSkill/Txt_Lv"));
			game.Tap("Btn_PowUp");
			// A third enchant is refused at maximum, so level 3 is the last; gold is now 80 − 40 =
			// 40.
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.FighterEnchantLvIsMax), game.Text("TextMessage"));

			Reload(game);
			Assert.Equal(40, game.Account._Gold);
			// The stored auto skill level of fighter index 0 reads 2, while the screen showed 3
			// before the reload.
			Assert.Equal(2, cXMLUtil.GetFighterDataByFighterIndex(0)._AutoSkillLv);
		}
	}

	[Fact]
	public void ItemEnchantMovesEachItemAlongItsChain()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_CharacterSetting");
			game.Tap("Btn_Weapon");
			game.Tap("Btn_ItemEnchant");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.NotEnoughGold), game.Text("TextMessage"));
			game.Tap("OneButton");
			game.Tap("Btn_ItemEnchantClose");
			// Closing the refused popup hides the enchant frame, so each loop pass reopens it from
			// its slot button.
			Assert.False(game.IsShown("Frame_02_PopUp_01"));

			game.Account._Gold = 1000;
			string[] buttons = { "Btn_Weapon", "Btn_Armor", "Btn_Boots", "Btn_Accessory" };
			string[] items = { "Baton", "Work Jacket", "Work Boots", "Badge" };
			for (int i = 0; i < 4; ++i)
			{
				game.Tap(buttons[i]);
				Assert.Equal(items[i], game.Text("Frame_02_PopUp_01/Txt_Name"));
				game.Tap("Btn_ItemEnchant");
				Assert.Equal(Msg(eNET_MESSAGE_TYPE.EnchantConfirm), game.Text("TextMessage"));
				game.Tap("IButton_2");
				Assert.Equal(items[i] + " +1", game.Text(buttons[i] + "/Label"));
				game.Tap("Btn_ItemEnchant");
				// Two enchants take each item to +2; a third is refused at maximum.
				game.Tap("IButton_2");
				Assert.Equal(items[i] + " +2", game.Text("Frame_02_PopUp_01/Txt_Name"));
				game.Tap("Btn_ItemEnchant");
				Assert.Equal(Msg(eNET_MESSAGE_TYPE.FighterEnchantLvIsMax), game.Text("TextMessage"));
				game.Tap("OneButton");
				game.Tap("Btn_ItemEnchantClose");
			}
			// 1000 − 760 = 240 spent over eight enchants in four slots.
			Assert.Equal("760", game.Text("CharacterSetting/HUDContent/lbGold"));

			Reload(game);
			PlayerCharDataEntity chef = cXMLUtil.GetFighterDataByFighterIndex(0);
			Assert.Equal(760, game.Account._Gold);
			// Read after the reload, so each slot's two enchant steps must have been written to
			// the save.
			Assert.Equal(new int[] { 102, 202, 302, 402 },
				new int[] { chef._WeaponItemIndex, chef._BodyItemIndex, chef._BootsItemIndex, chef._AccItemIndex });
		}
	}

	[Fact]
	public void SettingsTurnMusicOffAndOnShowCreditsAndTheCommunityLink()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_Setting");
			game.Tap("Toggle");
			Assert.False(cXMLUtil.GetGameOption()._bBGMPlay);
			// The toggle writes GameOption.xml at once; the raw file is read rather than waiting
			// for a reload.
			Assert.Contains("<_bBGMPlay>false<", File.ReadAllText(Path.Combine(game.SaveDir, "GameOption.xml")));
			// Music off leaves no current BGM; turning it back on restores the lobby track.
			Assert.Equal("", SoundManager.s_Inst._CurrBGM);
			game.Tap("Toggle");
			Assert.Contains("<_bBGMPlay>true<", File.ReadAllText(Path.Combine(game.SaveDir, "GameOption.xml")));
			Assert.Equal(LobbyUIRoot.BGM_PATH, SoundManager.s_Inst._CurrBGM);

			game.Tap("Btn_credit");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.Credit), game.Text("TextMessage"));
			game.Tap("OneButton");

			// The homepage button's result is seen only as a printed OpenURL line, so console
			// output is captured around that one tap and restored in finally, even if the tap
			// throws.
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try
			{
				game.Tap("Btn_homepage");
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("OpenURL: https://social.example/studio-page", printed.ToString());

			game.Tap("Btn_Close");
			Assert.False(game.IsShown("PopUp_Setting(Clone)"));
		}
	}

	[Fact]
	public void GuidePagesTurnWithinTheirLimitsAndClose()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_Guide");
			Assert.Equal("1/3", game.Text("lbGuidePage"));
			// On page 1 the left arrow is hidden, on page 3 the right one; node Page2 is active on
			// page 3 and not on page 2.
			Assert.False(game.IsShown("btnGuideLeft"));
			game.Tap("btnGuideRight");
			Assert.True(game.IsShown("btnGuideLeft"));
			game.Tap("btnGuideRight");
			Assert.Equal("3/3", game.Text("lbGuidePage"));
			Assert.True(game.IsShown("Page2"));
			Assert.False(game.IsShown("btnGuideRight"));
			game.Tap("btnGuideLeft");
			Assert.Equal("2/3", game.Text("lbGuidePage"));
			Assert.False(game.IsShown("Page2"));
			game.Tap("btnGuideclose");
			Assert.False(game.IsShown("PopUp_Guide(Clone)"));
		}
	}

	[Fact]
	public void PurchaseDialogAdsRewardOnceThenCoolDownAndPacksPayOnlyWhenPaid()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_GoldMore");
			// The gold ad pays 5000 on an account that starts at 0 gold.
			game.Tap("Btn_PlayView_02");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.ContentsGiveComplete), game.Text("TextMessage"));
			Assert.Equal("5000", game.Text("MainScr/HUDContent/lbGold"));
			game.Tap("OneButton");

			// Right after one ad the ticket ad is refused for cooldown, and tickets stay at 10.
			game.Tap("Btn_PlayView_01");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.ADCoolTime), game.Text("TextMessage"));
			game.Tap("OneButton");
			Assert.Equal(10, game.Account._Tickets);

			// Moving the last ad time back 30 seconds ends the cooldown; the ticket ad then adds
			// 2, taking 10 to 12.
			game.Account._LastADViewTime -= 30 * TimeSpan.TicksPerSecond;
			game.Wait(0.2f);
			game.Tap("Btn_PlayView_01");
			Assert.Equal("12", game.Text("MainScr/HUDContent/lbTicket"));
			game.Tap("OneButton");

			// All three packs are tried while the store is unpaid; none may change gold.
			for (int i = 1; i <= 3; ++i)
			{
				game.Tap("Btn_Purchase_0" + i);
				Assert.StartsWith(Msg(eNET_MESSAGE_TYPE.BillingFailed), game.Text("TextMessage"));
				game.Tap("OneButton");
			}
			Assert.Equal(5000, game.Account._Gold);

			// the store is switched to paid for this one purchase
			UnityEngine.Purchasing.UnityPurchasing.s_PaidForTest = true;
			try
			{
				game.Tap("Btn_Purchase_01");
			}
			finally
			{
				// The static flag is reset in finally so it cannot stay on for later tests in the
				// same process.
				UnityEngine.Purchasing.UnityPurchasing.s_PaidForTest = false;
			}
			// Pack 1 pays 90000 gold and 5 tickets: 5000 + 90000 = 95000 and 12 + 5 = 17.
			Assert.Equal(string.Format(Msg(eNET_MESSAGE_TYPE.CashBuySuccess), 90000), game.Text("TextMessage"));
			Assert.Equal("95000", game.Text("MainScr/HUDContent/lbGold"));
			Assert.Equal("17", game.Text("MainScr/HUDContent/lbTicket"));
			game.Tap("OneButton");
			game.Tap("Btn_Close");
			Assert.False(game.IsShown("PopUp_Purchase(Clone)"));

			Reload(game);
			Assert.Equal(95000, game.Account._Gold);
			Assert.Equal(17, game.Account._Tickets);
		}
	}

	[Fact]
	public void AdsAndPacksStopAtTheGoldAndTicketCaps()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_TicketMore");
			// The ticket ad's two tickets would take 98 to 100, which is refused.
			game.Account._Tickets = 98;
			game.Tap("Btn_PlayView_01");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.MaxCountReached), game.Text("TextMessage"));
			game.Tap("OneButton");

			// 999995000 + 5000 = 1,000,000,000 is refused for the gold ad, and pack 1 with its
			// 90000 is refused as well.
			game.Account._Gold = 999995000;
			game.Tap("Btn_PlayView_02");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.MaxCountReached), game.Text("TextMessage"));
			game.Tap("OneButton");
			game.Tap("Btn_Purchase_01");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.MaxCountReached), game.Text("TextMessage"));
			game.Tap("OneButton");

			// One less: 999994999 + 5000 lands exactly on 999999999 and is accepted, and tickets
			// are untouched.
			game.Account._Gold = 999994999;
			game.Tap("Btn_PlayView_02");
			game.Tap("OneButton");
			Assert.Equal(999999999, game.Account._Gold);
			Assert.Equal(98, game.Account._Tickets);
		}
	}

	[Fact]
	public void FreeTicketAppListRewardsATriedAppOnceInKoreanOnly()
	{
		// LANG is saved here and restored in finally, since this class has no Dispose that does
		// it.
		string lang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			// On an English machine the free ticket button is not shown at all.
			using (GameDriver game = NewLobby())
				Assert.False(game.IsShown("btn_freeticket"));

			Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
			using (GameDriver game = NewLobby())
			{
				game.Tap("btn_freeticket");
				Assert.True(game.IsShown("PopUp_CrossShock(Clone)"));
				Transform row = GameObject.Find("contents0").transform;
				Assert.NotEqual("", row.Find("Label_title").GetComponent<UILabel>().text);
				// The reward shown on the first row is kept to check the ticket count later.
				int reward = int.Parse(row.Find("Label_ticketcount").GetComponent<UILabel>().text);
				Assert.True(game.IsShown("contents1"));
				// Tapping the first row marks that app as tried, so the next tap on btn_freeticket
				// pays the reward instead of opening the list.
				game.Tap("contents0");
				game.Tap("btnGuideclose");
				Assert.False(game.IsShown("PopUp_CrossShock(Clone)"));

				game.Tap("btn_freeticket");
				Assert.False(game.IsShown("PopUp_CrossShock(Clone)"));
				Assert.Equal(Msg(eNET_MESSAGE_TYPE.ContentsGiveComplete), game.Text("TextMessage"));
				// After one simulated second the HUD must show 10 tickets plus the reward.
				game.Wait(1);
				Assert.Equal((10 + reward).ToString(), game.Text("MainScr/HUDContent/lbTicket"));
				game.Tap("OneButton");
				game.Tap("btn_freeticket");
				// A third tap opens the list again with no message, so the reward is given once.
				Assert.True(game.IsShown("PopUp_CrossShock(Clone)"));
				Assert.False(game.IsShown("TextMessage"));
				Reload(game);
				Assert.Equal(10 + reward, game.Account._Tickets);
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	[Fact]
	public void ModeSelectOpensStagesOnlyWhenUnlockedAndGoesBackAScreenAtATime()
	{
		using (GameDriver game = NewLobby())
		{
			game.Tap("Btn_GamePlay");
			// Infinity mode reports content not ready; for Btn_NotReady the test expects a literal
			// Korean text rather than a table message.
			game.Tap("Btn_Infinity");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.ContentsNotReady), game.Text("TextMessage"));
			game.Tap("OneButton");
			game.Tap("Btn_NotReady");
			Assert.Equal("준비중인 콘텐츠 입니다!", game.Text("TextMessage"));
			game.Tap("OneButton");

			game.Tap("Btn_PVE");
			Assert.False(game.IsShown("ModeSelect"));
			Assert.Equal("Back Alley", game.Text("Txt_Title"));
			// Stage 2 is locked on a new account, so tapping it leaves the first stage's title.
			game.Tap("Stage_2");
			Assert.Equal("Back Alley", game.Text("Txt_Title"));
			// With last stage set to 1, stage 3 stays locked while stage 2 opens with its own
			// title and info text.
			cXMLUtil.GetGameOption()._NormalLastStage = 1;
			game.Tap("Stage_3");
			Assert.Equal("Back Alley", game.Text("Txt_Title"));
			string firstInfo = game.Text("Txt_Info");
			game.Tap("Stage_2");
			Assert.Equal("Market Street", game.Text("Txt_Title"));
			Assert.NotEqual(firstInfo, game.Text("Txt_Info"));

			// Each Back goes up one screen: stage select to mode select, then to the main screen.
			game.Tap("PlayMenu/Btn_Back");
			Assert.True(game.IsShown("ModeSelect"));
			Assert.False(game.IsShown("StageSelect"));
			game.Tap("PlayMenu/Btn_Back");
			Assert.True(game.IsShown("MainScr"));
			Assert.False(game.IsShown("PlayMenu"));
		}
	}

	[Fact]
	public void PlayWithoutTicketsOffersThePurchaseDialog()
	{
		using (GameDriver game = NewLobby())
		{
			game.Account._Tickets = 0;
			game.Tap("Btn_GamePlay");
			game.Tap("Btn_PVP");
			Assert.Equal(Msg(eNET_MESSAGE_TYPE.TicketShortage), game.Text("TextMessage"));
			// IButton_2 on the ticket shortage box opens the purchase popup on top of the play
			// menu, which stays shown.
			game.Tap("IButton_2");
			Assert.True(game.IsShown("PopUp_Purchase(Clone)"));
			Assert.True(game.IsShown("PlayMenu"));
		}
	}
}
