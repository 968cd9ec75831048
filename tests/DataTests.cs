/*
 * Loads the game's XML tables through XMLLoadManager into a fresh save folder and checks that the
 * references between tables resolve, then creates a new account and reads its save files back. The
 * constructor points GAME_DATA_PATH at a new temp folder, sets LANG to English and clears the
 * XMLLoadManager singleton. Dispose clears the singleton again, restores LANG and deletes the
 * folder, so no test sees another's saves or loaded tables. CheckFighter asserts every per-fighter
 * lookup, CheckSkillChain follows enchant levels to their end, and Int reads numbered columns by
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The data tables as XMLLoadManager loads them, and the save files of a new account.
/// Each test runs on an empty save folder and an English machine (LANG), and restores LANG.
/// </summary>
public class DataTests : IDisposable
{
	/// <summary>
	/// The GUID gives each test instance its own folder; xUnit builds a new instance of the class
	/// for every test.
	/// </summary>
	readonly string _SaveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Read at construction so Dispose can put back whatever LANG was; setting null there removes
	/// the variable.
	/// </summary>
	readonly string _Lang = Environment.GetEnvironmentVariable("LANG");

	public DataTests()
	{
		Directory.CreateDirectory(_SaveDir);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", _SaveDir);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		// Clearing the singleton keeps a table set loaded by an earlier test from being used here.
		XMLLoadManager.s_Instance = null;
	}

	public void Dispose()
	{
		XMLLoadManager.s_Instance = null;
		Environment.SetEnvironmentVariable("LANG", _Lang);
		// A recursive delete removes every save file the test wrote.
		Directory.Delete(_SaveDir, true);
	}

	static int Int(object row, string name)
	{
		// Reading a property by name lets numbered columns such as i_NPCFighterID1 to 5 be looped;
		// Convert.ToInt32 accepts any numeric property type, and a wrong name makes GetProperty
		// return null, so the call throws.
		return Convert.ToInt32(row.GetType().GetProperty(name).GetValue(row, null));
	}

	/// <summary>What FighterAI / FighterStatusData look up for one fighter (normal attack at SKILL_START_LEVEL 0).</summary>
	static void CheckFighter(int id, int grade, int auto, int active, int passive)
	{
		XMLFighterStatListDataSetEntity stat = cXMLUtil.GetXMLFighterStatData(id);
		Assert.True(null != stat, "stat " + id);
		Assert.True(null != cXMLUtil.GetXMLFighterPrefabData(id), "prefab " + id);
		Assert.True(null != cXMLUtil.GetXMLFighterDirectorData(id), "director " + id);
		Assert.True(null != cXMLUtil.GetXMLFighterEffectData(id), "effect " + id);
		Assert.True(null != cXMLUtil.GetXMLLevelupData(id, grade), "levelup " + id + "/" + grade);
		// The normal attack is always looked up at level 0, whatever the fighter's other skill
		// levels are.
		Assert.True(null != cXMLUtil.GetXMLSkillData(stat.by_NormalAttack_SkillID, 0), "normal attack " + id);
		Assert.True(null != cXMLUtil.GetXMLSkillData(stat.by_AutoSkillID, auto), "auto skill " + id);
		Assert.True(null != cXMLUtil.GetXMLSkillData(stat.by_ActiveSkillID, active), "active skill " + id);
		Assert.True(null != cXMLUtil.GetXMLSkillData(stat.by_PassiveSkillID, passive), "passive skill " + id);
	}

	/// <summary>Enchants from this level until the cost is 0; every next level must exist.</summary>
	static void CheckSkillChain(int group, int level)
	{
		XMLSkillListDataSetEntity skill = cXMLUtil.GetXMLSkillData(group, level);
		// Each pass looks up the next level of the same group; a level with gold cost 0 ends the
		// chain, and a missing next level fails the assert.
		while (skill.i_GoldCost > 0)
		{
			skill = cXMLUtil.GetXMLSkillData(group, skill.i_Level + 1);
			Assert.True(null != skill, "skill group " + group + " after level " + level);
		}
	}

	[Fact]
	public void EveryTableLoadsAndItsReferencesResolve()
	{
		XMLLoadManager.CreateInstance();
		// Initialize reports false without a save, yet the tables are loaded anyway, which the
		// field check below needs.
		Assert.False(XMLLoadManager.s_Instance.Initialize());	// no save yet
		foreach (System.Reflection.FieldInfo field in typeof(XMLLoadManager).GetFields())
			if (!field.IsStatic && field.Name != "_GameSaveData" && field.Name != "_XMLVersion")
				Assert.True(null != field.GetValue(XMLLoadManager.s_Instance), field.Name);
		XMLUI_IntroStringData intro = new XMLUI_IntroStringData();
		intro.Load();
		Assert.NotEmpty(intro.GetArray());

		// the new account's fighters, their items and enchant chains
		foreach (XMLFighterCreateListDataSetEntity c in XMLLoadManager.s_Instance._FighterCreateList.GetArray())
		{
			CheckFighter(c.i_FighterID, c.i_Grade, c.i_AutoSkillLV, c.i_ActiveSkillLv, c.i_PassiveSkillLv);
			XMLFighterStatListDataSetEntity stat = cXMLUtil.GetXMLFighterStatData(c.i_FighterID);
			CheckSkillChain(stat.by_AutoSkillID, c.i_AutoSkillLV);
			CheckSkillChain(stat.by_ActiveSkillID, c.i_ActiveSkillLv);
			CheckSkillChain(stat.by_PassiveSkillID, c.i_PassiveSkillLv);
			// A level-up exp row must exist for the level after each fighter's starting level.
			Assert.True(null != cXMLUtil.GetXMLLevelupExpEntity(c.i_Level + 1), "exp for level " + (c.i_Level + 1));
			foreach (int itemID in new int[] { c.i_WeaponItemID, c.i_BodyItemID, c.i_BootsItemID, c.i_AccItemID })
			{
				XMLItemListDataSetEntity item = cXMLUtil.GetXMLItemData(itemID);
				Assert.True(null != item, "item " + itemID);
				while (item.i_EnchantCost > 0)
				{
					// Items chain by group and enchant level, so each next level is found by group
					// ID plus one.
					item = cXMLUtil.GetXMLItemData(item.i_GroupID, item.i_EnchantLv + 1);
					Assert.True(null != item, "item chain of " + itemID);
				}
			}
		}

		// every stage: rounds 1..n, a balance row per round, the NPC fighters
		for (int ep = 1; ep <= cXMLUtil.GetXMLStageDataToLastEpisodeNum(); ++ep)
			for (int st = 1; st <= cXMLUtil.GetXMLStageLastNumByEpisode(ep); ++st)
			{
				List<XMLStageListDataSetEntity> rounds;
				List<XMLStageBalanceListDataSetEntity> balance;
				cXMLUtil.GetXMLStageData(ep, st, 0, out rounds);
				cXMLUtil.GetXMLStageBalanceData(ep, st, 0, out balance);
				// The null check on rounds comes first, so its Count is not read when rounds is
				// null.
				Assert.True(null != rounds && balance.Count >= rounds.Count, "stage " + ep + "-" + st);
				for (int r = 0; r < rounds.Count; ++r)
				{
					// Rounds must come in order, numbered 1, 2, 3 with no gap.
					Assert.Equal(r + 1, rounds[r].i_Round);
					for (int k = 1; k <= 5; ++k)
						if (-1 != Int(rounds[r], "i_NPCFighterID" + k))
							CheckFighter(Int(rounds[r], "i_NPCFighterID" + k), Int(rounds[r], "i_NPCFighterGrade" + k),
								Int(rounds[r], "i_NPC" + k + "AutoSkillLv"), Int(rounds[r], "i_NPC" + k + "ActiveSkillLv"), Int(rounds[r], "i_NPC" + k + "PassiveSkillLv"));
				}
			}

		// PVP opponents and infinity waves (balance episode 1000, stage = wave + 1)
		foreach (XMLPVP_PlayerListDataSetEntity p in XMLLoadManager.s_Instance._PVPList.GetArray())
			for (int k = 1; k <= 5; ++k)
				if (-1 != Int(p, "i_FighterID" + k))
					CheckFighter(Int(p, "i_FighterID" + k), Int(p, "i_FighterGrade" + k),
						Int(p, "i_AutoSkillLv" + k), Int(p, "i_ActiveSkillLv" + k), Int(p, "i_PassiveSkillLv" + k));
		// Waves are read from 0 until the lookup returns null, so the first missing wave ends the
		// check.
		for (int wave = 0; null != cXMLUtil.GetXMLInfinityModeAI(wave); ++wave)
		{
			XMLInfinityModeAIListDataSetEntity ai = cXMLUtil.GetXMLInfinityModeAI(wave);
			CheckFighter(ai.i_FighterID1, ai.i_FighterGrade1, ai.i_AutoSkillLevel1, ai.i_ActiveSkillLevel1, ai.i_PassiveSkillLevel1);
			List<XMLStageBalanceListDataSetEntity> balance;
			cXMLUtil.GetXMLStageBalanceData(1000, wave + 1, 0, out balance);
			Assert.NotEmpty(balance);
		}
	}

	[Fact]
	public void NewAccountIsSavedAndReadBack()
	{
		// LANG is switched to Korean before the account is created, which is what makes the saved
		// language Kor.
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		XMLLoadManager.CreateInstance().Initialize();
		Assert.True(XMLLoadManager.s_Instance.CreateNewSaveData("Hero"));

		// Dropping the singleton makes the second instance read the files just written instead of
		// the data still in memory.
		XMLLoadManager.s_Instance = null;
		Assert.True(XMLLoadManager.CreateInstance().Initialize());	// reads the four files
		AccountDataEntity account = cXMLUtil.GetAccountData();
		Assert.Equal("Hero", account._NickName);
		Assert.Equal(10, account._Tickets);
		Assert.Equal(0, account._Gold);
		// A new account's party is fighter indexes 0 to 4 in slot order.
		Assert.Equal(new int[] { 0, 1, 2, 3, 4 }, new int[] { account._CharID1, account._CharID2, account._CharID3, account._CharID4, account._CharID5 });
		Assert.Equal(1, account._LastSelectEpisode);
		Assert.Equal(1, account._LastSelectStage);

		XMLFighterCreateListDataSetEntity[] rows = XMLLoadManager.s_Instance._FighterCreateList.GetArray();
		// The save holds exactly one fighter for each create row.
		Assert.Equal(rows.Length, XMLLoadManager.s_Instance._GameSaveData._SaveCharListData._EntityList.Count);
		foreach (XMLFighterCreateListDataSetEntity c in rows)
		{
			PlayerCharDataEntity f = cXMLUtil.GetFighterDataByFighterIndex(c.i_Index);
			// Every saved fighter starts with 0 exp, and its item IDs are stored in the item index
			// fields.
			Assert.Equal(new int[] { c.i_FighterID, c.i_Grade, c.i_Level, 0, c.i_AutoSkillLV, c.i_ActiveSkillLv, c.i_PassiveSkillLv,
					c.i_WeaponItemID, c.i_BodyItemID, c.i_BootsItemID, c.i_AccItemID, c.i_AbilityItemID },
				new int[] { f._FighterID, f._Grade, f._Level, f._CurExp, f._AutoSkillLv, f._ActiveSkillLv, f._PassiveSkillLv,
					f._WeaponItemIndex, f._BodyItemIndex, f._BootsItemIndex, f._AccItemIndex, f._AbilityItemIndex });
		}

		GameOptionDataEntity option = cXMLUtil.GetGameOption();
		Assert.True(option._bBGMPlay);
		Assert.Equal(eLanguage.Kor, option._eLang);	// from LANG at creation
		Assert.Equal(1, option._NormalLastEpisode);
		// Normal progress starts at episode 1 stage 0, so no stage counts as cleared yet.
		Assert.Equal(0, option._NormalLastStage);
	}
}
