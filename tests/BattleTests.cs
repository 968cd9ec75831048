/*
 * Drives the game from the lobby into PVE and PVP battles through a GameDriver and checks what
 * each battle leaves behind: rewards, saves, result screens, skills, speed and pause controls,
 * damage and critical rules, buff turns, turn order, exp and stage progress. EnterBattle taps its
 * way into a battle, waits for GameManager to exist and then fixes the random seed, so a given
 * seed value replays the same rolls. RunToResult pumps frames until the battle reaches eGameEnded.
 * Some tests watch the live UI frame by frame through EngineHost.RunFrame and GameObject.Find.
 * Others call the battle's objects directly to pin down formulas. Each test owns one GameDriver,
 * disposed at the end of its using block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Battle jobs (PVE, result, PVP, active skill, battle controls) and the rules they rest on.</summary>
public class BattleTests
{
	/// <summary>From the lobby main screen into a battle; the seed is set once GameManager.Awake has seeded.</summary>
	static BaseBattleManager EnterBattle(GameDriver game, int seed, params string[] taps)
	{
		// Btn_GamePlay is always tapped first, then the given taps in the order passed, with no
		// frames pumped between them here.
		game.Tap("Btn_GamePlay");
		foreach (string name in taps)
			game.Tap(name);
		// Waits at most 300 frames for GameManager; if it never appears, GetInst still returns
		// null below and reading _BattleMgr throws NullReferenceException.
		for (int i = 0; i < 30 * 10 && null == GameManager.GetInst(); i++)
			EngineHost.RunFrame();
		// Setting the seed before the wait would be overwritten by GameManager's own seeding; set
		// after it, the same seed gives each run the same sequence from UnityEngine.Random.
		UnityEngine.Random.seed = seed;
		return GameManager.GetInst()._BattleMgr;
	}

	static BaseBattleManager EnterPve(GameDriver game, int seed)
	{
		// Every PVE test therefore fights stage 1, which is what the stage 2 and title checks in
		// the tests rely on.
		return EnterBattle(game, seed, "Btn_PVE", "Stage_1", "Btn_PlayPVE");
	}

	static void RunToResult(BaseBattleManager battle)
	{
		// The loop stops after 18,000 frames at most, so a battle that never ends fails the
		// assertion below instead of hanging the test.
		for (int i = 0; i < 30 * 600 && battle._eStatus != BaseBattleManager.eBATTLE_STATUS.eGameEnded; i++)
			EngineHost.RunFrame();
		Assert.Equal(BaseBattleManager.eBATTLE_STATUS.eGameEnded, battle._eStatus);
	}

	static int Children(Transform node)
	{
		int count = 0;
		// Enumerating a Transform yields only its direct children, so anything nested under an
		// icon is not counted.
		foreach (Transform child in node)
			count++;
		return count;
	}

	static FighterAI Fighter(BaseBattleManager battle, eTEAM team, int slot)
	{
		// The cast throws InvalidCastException if the slot holds an AI that is not a FighterAI.
		return (FighterAI)battle.GetAI(team, slot);
	}

	[Fact]
	public void PveStage1WinPaysSavesAndNextOpensStage2()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			// The first fighter starts at 60 exp so the later check can trace 60 plus the gain
			// minus the level 2 threshold.
			cXMLUtil.GetFighterDataByFighterIndex(0)._CurExp = 60;
			BaseBattleManager battle = EnterPve(game, 1);
			// the second fighter is at the level cap (set after the battle has made its stats)
			Fighter(battle, eTEAM.A, 1)._Level = cXMLUtil.GetFighterDataByFighterIndex(1)._Level = 20;
			game.Wait(1);
			Assert.Equal("ROUND 1", game.Text("RoundNum"));
			int cards = 0;
			// A slot adds one only when a FighterCard clone sits directly under it; empty slots
			// add nothing.
			foreach (Transform slot in GameObject.Find("FighterSlots").transform)
				cards += (null != slot.Find("FighterCard(Clone)")) ? 1 : 0;
			Assert.Equal(7, cards);

			// Each flag latches true the first frame its sight occurs, so short-lived things such
			// as damage numbers need to show only once in the whole battle.
			bool round2 = false, damage = false, buff = false, turnOrder = false, bars = false;
			// TryAdd keeps the first value seen for each team B fighter, so a foe present over
			// many frames is counted once, and round 2's new foes are added when they first
			// appear.
			Dictionary<BaseAI, int> foes = new Dictionary<BaseAI, int>();
			for (int i = 0; i < 30 * 300 && battle._eStatus != BaseBattleManager.eBATTLE_STATUS.eGameEnded; i++)
			{
				List<BaseAI> b;
				battle.GetFighters(eTEAM.B, out b);
				foreach (BaseAI foe in b)
					foes.TryAdd(foe, foe.GetExpForGain());
				EngineHost.RunFrame();
				round2 |= game.Text("RoundNum") == "ROUND 2";
				damage |= game.IsShown("DamageFont(Clone)");
				buff |= game.IsShown("BuffIcon(Clone)");
				turnOrder |= !string.IsNullOrEmpty(GameObject.Find("Turn0Char").GetComponent<UISprite>().spriteName);
				// AP and the AP bar slider must both be above zero in the same frame, so a bar
				// that never leaves zero fails even if the fighter's AP rises.
				bars |= Fighter(battle, eTEAM.A, 0)._StatData._CurAP > 0 && GameObject.Find("APBar").GetComponent<UISlider>().value > 0;
			}
			Assert.True(round2 && damage && buff && turnOrder && bars);
			game.Wait(10);

			Assert.True(game.IsShown("txtWin"));
			int gold = int.Parse(game.Text("Icon_Gold"));
			// The label shows the gain with a leading plus, which is trimmed before parsing.
			int exp = int.Parse(GameObject.Find("OptainExp").GetComponent<UILabel>().text.TrimStart('+'));
			// the exp of both rounds' foes, each counted once
			Assert.Equal(foes.Values.Sum(), exp);
			// The gold on the result screen must already be in the in-memory account, and below
			// also in Account.xml on disk.
			Assert.Equal(gold, game.Account._Gold);
			PlayerCharDataEntity chef = cXMLUtil.GetFighterDataByFighterIndex(0);
			Assert.Equal(2, chef._Level);
			// With 60 starting exp and a gain E, the level 2 threshold T is spent and 60 + E - T
			// remains; level must be exactly 2, so the total stays below the level 3 threshold.
			Assert.Equal(60 + exp - cXMLUtil.GetFighterLevelupExp(2, chef._Grade), chef._CurExp);
			Assert.Contains("<_Level>2</_Level>", File.ReadAllText(Path.Combine(game.SaveDir, "CharList.xml")));
			// the capped fighter keeps level 20 and no exp, on screen too
			Assert.Equal(0, cXMLUtil.GetFighterDataByFighterIndex(1)._CurExp);
			// The literal match also fixes element order: _CurExp must directly follow _Level in
			// the saved fighter.
			Assert.Contains("<_Level>20</_Level><_CurExp>0</_CurExp>", File.ReadAllText(Path.Combine(game.SaveDir, "CharList.xml")));
			Assert.Equal("20", cUtility.FindObjectByName(GameObject.Find("CharFrame_2").transform, "TextLv").GetComponent<UILabel>().text);
			Assert.Contains("<_Gold>" + gold + "</_Gold>", File.ReadAllText(Path.Combine(game.SaveDir, "Account.xml")));

			// Next after a win must land on the stage 2 title, and progress must now open episode
			// 1 stage 2 at difficulty 0.
			game.Tap("Btn_Next");
			game.Wait(3);
			Assert.Equal("Market Street", game.Text("Txt_Title"));
			Assert.True(cXMLUtil.IsChallangeAbleStage(0, 1, 2));
		}
	}

	[Fact]
	public void PvpWinWithAutoSkillsPaysGold()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			// Only Btn_PVP follows Btn_GamePlay; the mode check confirms the battle really is PVP.
			BaseBattleManager battle = EnterBattle(game, 1, "Btn_PVP");
			Assert.Equal(eGAME_MODE.PVP, StaticStageInfo.s_Inst._eGameMode);
			// Entering PVP spends one of the new account's 10 tickets and stamps the ticket time.
			Assert.Equal(9, game.Account._Tickets);
			Assert.NotEqual(0, game.Account._LastTicketAddTime);
			RunToResult(battle);
			game.Wait(1);
			Assert.True(game.IsShown("txtWin"));
			int gold = int.Parse(game.Text("Icon_Gold"));
			Assert.True(gold > 0);
			Assert.Contains("<_Gold>" + gold + "</_Gold>", File.ReadAllText(Path.Combine(game.SaveDir, "Account.xml")));
			game.Tap("Btn_Camp");
			game.Wait(3);
			// The camp screen's gold label must match, so the lobby shows the gold from this
			// battle.
			Assert.Equal(gold.ToString(), game.Text("lbGold"));
		}
	}

	[Fact]
	public void ActiveSkillTapSpendsApWithCutIn()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			BaseBattleManager battle = EnterPve(game, 3);
			// Auto skills start on, so this tap turns them off and the active skill is left to the
			// tap on the touch area.
			game.Tap("Button_Auto");
			for (int i = 0; i < 30 * 60 && !game.IsShown("SkillTouchArea"); i++)
				EngineHost.RunFrame();
			GameObject area = GameObject.Find("SkillTouchArea");
			// The touch area's parent name has a five-character prefix and then a 1-based slot
			// number; a name ending in 3 gives slot index 2.
			FighterAI fighter = Fighter(battle, eTEAM.A, int.Parse(area.transform.parent.name.Substring(5)) - 1);
			Assert.True(fighter._StatData._CurAP >= cGameHelper.GetActiveSkill1LevelAPRequire());
			UICamera.Tap(area);
			EngineHost.RunFrame();
			Assert.True(game.IsShown("CutIn_A"));
			Assert.Equal(0f, Time.timeScale);
			// The whole AP is spent at the tap, and time is frozen at scale 0 while the cut-in
			// shows, checked after a single frame.
			Assert.Equal(0f, fighter._StatData._CurAP);
			// Frames keep running until the fighter's status turns ActiveSkilling or 600 frames
			// pass.
			for (int i = 0; i < 30 * 20 && fighter._eStatus != eAI_STATUS.ActiveSkilling; i++)
				EngineHost.RunFrame();
			Assert.Equal(eAI_STATUS.ActiveSkilling, fighter._eStatus);
		}
	}

	[Fact]
	public void AutoSpeedPauseGuideAndEscape()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			BaseBattleManager battle = EnterPve(game, 1);
			game.Wait(3);
			GameManager manager = GameManager.GetInst();
			// Auto skills are on when a battle starts, and each tap of Button_Auto flips them.
			Assert.True(manager._AutoSkillGameplay);
			game.Tap("Button_Auto");
			Assert.False(manager._AutoSkillGameplay);
			game.Tap("Button_Auto");
			Assert.True(manager._AutoSkillGameplay);

			// A battle starts at double speed; Button_GameSpeed toggles between 2 and 1.
			Assert.Equal(2f, Time.timeScale);
			game.Tap("Button_GameSpeed");
			Assert.Equal(1f, Time.timeScale);
			game.Tap("Button_GameSpeed");
			Assert.Equal(2f, Time.timeScale);

			Assert.False(game.IsShown("Exit_Menu"));
			game.Tap("Toggle_pause");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(game.IsShown("Exit_Menu"));
			float time = Time.time;
			BaseBattleManager.eBATTLE_STATUS status = battle._eStatus;
			game.Wait(5);
			// Across the wait, neither Time.time nor the battle status moves while paused, so no
			// battle step runs under the menu.
			Assert.Equal(time, Time.time);
			Assert.Equal(status, battle._eStatus);
			// a speed chosen under the pause menu waits for the resume
			game.Tap("Button_GameSpeed");
			Assert.Equal(0f, Time.timeScale);
			game.Tap("Toggle_pause");
			// The resume applies the speed picked under the menu: 2 before the pause, one tap
			// there made it 1.
			Assert.Equal(1f, Time.timeScale);
			Assert.False(game.IsShown("Exit_Menu"));
			// One more tap restores speed 2 for the rest of the test.
			game.Tap("Button_GameSpeed");

			Assert.False(game.IsShown("lbGuideTurn"));
			game.Tap("Toggle_Guide");
			// The guide toggle shows the turn guide text with some content and hides it again on
			// the second tap.
			Assert.False(string.IsNullOrEmpty(game.Text("lbGuideTurn")));
			game.Tap("Toggle_Guide");
			Assert.False(game.IsShown("lbGuideTurn"));

			// Escape during a battle opens the same pause menu and stops time, as the toggle does.
			game.PressEscape();
			Assert.Equal(0f, Time.timeScale);
			Assert.True(game.IsShown("Exit_Menu"));
			// in a battle Escape pauses only
			Assert.Empty(EngineHost.GuiTexts);

			// a hit sound plays again once its last play is a moment old
			Assert.Contains(SoundManager.s_Inst._mapPlayingList.Keys, key => key.StartsWith("Hit_"));
			Assert.NotEqual("", SoundManager.s_Inst.PlayEffect(Vector3.zero, "Hit"));
		}
	}

	[Fact]
	public void PveLossPaysNothingAndRetryOpensStageSelect()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			// A lone fighter loses stage 1; the party is put back before the lobby reads it again.
			AccountDataEntity account = game.Account;
			// With -1 in slots 2 to 5 only CharID1 fights, so stage 1 ends in a loss.
			account._CharID2 = account._CharID3 = account._CharID4 = account._CharID5 = -1;
			BaseBattleManager battle = EnterPve(game, 1);
			RunToResult(battle);
			// The ids are put back right after the result and before the wait, restoring the new
			// account's party 0 to 4.
			account._CharID2 = 1; account._CharID3 = 2; account._CharID4 = 3; account._CharID5 = 4;
			game.Wait(3);
			Assert.True(game.IsShown("txtLose"));
			// A loss pays no gold, gives the first fighter no exp and does not open stage 2.
			Assert.Equal("0", game.Text("Icon_Gold"));
			Assert.Equal(0, game.Account._Gold);
			Assert.Equal(0, cXMLUtil.GetFighterDataByFighterIndex(0)._CurExp);
			Assert.False(cXMLUtil.IsChallangeAbleStage(0, 1, 2));
			game.Tap("Btn_Next");
			// Next does nothing after a loss; the lose screen stays up.
			Assert.True(game.IsShown("txtLose"));
			game.Tap("Btn_Replay");
			game.Wait(3);
			Assert.True(game.IsShown("Btn_PlayPVE"));
			// Replay returns to stage 1's select screen, the one with the PVE play button, not to
			// stage 2.
			Assert.Equal("Back Alley", game.Text("Txt_Title"));
		}
	}

	/// <summary>
	/// Builds a physic or magic attack by hand, applies it to the target and returns the HP it
	/// took; tests pass +1000 or -1000 as hitRateAdd to force a hit or a miss.
	/// </summary>
	static float Hit(FighterAI attacker, FighterAI target, bool physic, float damage, int hitRateAdd, bool critical)
	{
		AttackSkillParam attack = new AttackSkillParam(physic ? eBUFF_TYPE.PhysicAtt : eBUFF_TYPE.MagicAtt);
		attack._AttackerAI = attacker;
		attack._IsPhysicAttack = physic;
		attack._Damage = damage;
		attack._HitCountInAnimation = 2;
		attack._HitRateAdd = hitRateAdd;
		attack._IsCritical = critical;
		// HP is reset on each call, so every result is measured from 500 and earlier hits do not
		// add up.
		target._StatData._CurHP = 500;
		attack.OnStart(target, false);
		return 500 - target._StatData._CurHP;
	}

	[Fact]
	public void DamageHitCriticalAndDodgeFormulas()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			BaseBattleManager battle = EnterPve(game, 1);
			FighterAI attacker = Fighter(battle, eTEAM.A, 0), target = Fighter(battle, eTEAM.B, 0);
			FighterStatusData stat = target._StatData;
			// With defense 10, a 25 % drop and no dodge drop, a damage of 20 gives 100 - 15 = 85,
			// times 0.75 is 63.75, and halved it is 31.875.
			stat._Physic_Defense[1] = stat._Magic_Defense[1] = 10;
			stat._PhysicDamageDrop[1] = stat._MagicDamageDrop[1] = 25;
			stat._PhysicDodgeDrop[1] = stat._MagicDodgeDrop[1] = 0;
			// (20 * 5 - 10 * 3 / 2) less 25 %, over 2 hits in the animation
			Assert.Equal(31.875f, Hit(attacker, target, true, 20, 1000, false));
			Assert.Equal(31.875f, Hit(attacker, target, false, 20, 1000, false));
			// Zero damage still takes 1 HP, so a hit that lands removes at least 1.
			Assert.Equal(1f, Hit(attacker, target, true, 0, 1000, false));
			// A hit rate of -1000 makes the attack miss, taking nothing.
			Assert.Equal(0f, Hit(attacker, target, true, 20, -1000, false));
			// A critical lands despite -1000 and does the same 31.875, so here critical skips the
			// hit roll without scaling the damage; the 1.5 factor is applied when the param is
			// built.
			Assert.Equal(31.875f, Hit(attacker, target, true, 20, -1000, true));

			XMLSkillListDataSetEntity normal = attacker.GetNormalAttackData();
			// Equal min and max attack fix the roll at 40, so the base is 40 * f_Val1_1 / 100 +
			// f_Val1_2.
			attacker._StatData._Physic_Attack_Min[1] = attacker._StatData._Physic_Attack_Max[1] = 40;
			float baseDamage = 40 * normal.f_Val1_1 / 100 + normal.f_Val1_2;
			// A rate of 100 forces a critical, which multiplies the base by 1.5; -1000 below rules
			// it out, leaving the base unchanged.
			attacker._StatData._PhysicCriticalRate[1] = 100;
			AttackSkillParam param = SkillParamCreateFactory.CreateAttackSkillParam(attacker, 1, attacker._EffectTemplete, normal);
			Assert.True(param._IsCritical);
			Assert.Equal(baseDamage * 1.5f, param._Damage, 3);
			attacker._StatData._PhysicCriticalRate[1] = -1000;
			param = SkillParamCreateFactory.CreateAttackSkillParam(attacker, 1, attacker._EffectTemplete, normal);
			Assert.False(param._IsCritical);
			Assert.Equal(baseDamage, param._Damage, 3);

			float maxHP = target._StatData._MaxHP_Curr;
			// AP recovered on being hit goes from 0 at no damage to exactly the active skill cost
			// when the damage equals max HP.
			Assert.Equal(0f, cGameHelper.GetAPRecoverOnDamaged(0, maxHP));
			Assert.Equal(cGameHelper.GetActiveSkill1LevelAPRequire(), cGameHelper.GetAPRecoverOnDamaged(maxHP, maxHP));
		}
	}

	[Fact]
	public void BuffLastsItsTurnsAndTurnOrderFollowsSpeed()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			BaseBattleManager battle = EnterPve(game, 1);
			FighterAI fighter = Fighter(battle, eTEAM.A, 0);
			float attack = fighter.GetPhysicMaxAtk();
			Transform icons = fighter._CardTrans.Find("BuffList");
			int iconCount = Children(icons);
			// The buff lasts 2 turns, as the two OnTurnOver calls below show, and its icon is
			// added to BuffList at once.
			fighter.AddSkillParameter(SkillParamCreateFactory.CreateByItemOption(eSKILL_TYPE.PhysicActiveSkill, eBUFF_TYPE.PhysicAttBuff, 50, 2, 0), true);
			Assert.True(fighter.GetPhysicMaxAtk() > attack);
			Assert.Equal(iconCount + 1, Children(icons));
			fighter._SkillParamUpdator.OnTurnOver();
			fighter._SkillParamUpdator.CleanupParamers();
			// After one turn and a cleanup, the buff still raises attack.
			Assert.True(fighter.GetPhysicMaxAtk() > attack);
			fighter._SkillParamUpdator.OnTurnOver();
			// After the second turn, attack is back to its base even before cleanup runs.
			Assert.Equal(attack, fighter.GetPhysicMaxAtk(), 3);
			fighter._SkillParamUpdator.CleanupParamers();
			// Unity destroys objects at the end of a frame, so the icon count drops only after
			// RunFrame.
			EngineHost.RunFrame();
			Assert.Equal(iconCount, Children(icons));
			// one skill's buff on two fighters: each counts its own turns
			FighterAI other = Fighter(battle, eTEAM.A, 1);
			float otherAttack = other.GetPhysicMaxAtk();
			BaseSkillParam shared = SkillParamCreateFactory.CreateByItemOption(eSKILL_TYPE.PhysicActiveSkill, eBUFF_TYPE.PhysicAttBuff, 50, 2, 0);
			fighter.AddSkillParameter(shared, true);
			other.AddSkillParameter(shared, true);
			for (int turn = 0; turn < 2; turn++)
			{
				other._SkillParamUpdator.OnTurnOver();
				other._SkillParamUpdator.CleanupParamers();
			}
			// Two turns on the other fighter end the shared buff there.
			Assert.Equal(otherAttack, other.GetPhysicMaxAtk(), 3);
			fighter._SkillParamUpdator.OnTurnOver();
			fighter._SkillParamUpdator.CleanupParamers();
			// The first fighter still has both turns left on the shared buff, so it needs its own
			// two turns to lose it.
			Assert.True(fighter.GetPhysicMaxAtk() > attack);
			fighter._SkillParamUpdator.OnTurnOver();
			fighter._SkillParamUpdator.CleanupParamers();
			Assert.Equal(attack, fighter.GetPhysicMaxAtk(), 3);
			// an AP decrease takes its AP at once
			fighter._StatData._CurAP = 50;
			fighter.AddSkillParameter(SkillParamCreateFactory.CreateByItemOption(eSKILL_TYPE.PhysicActiveSkill, eBUFF_TYPE.ApDecrease, 10, 0, 0), true);
			Assert.True(fighter._StatData._CurAP < 50);
			// a shot at a fighter standing higher lands and hands on its buff
			other._SlotTrans.localPosition = new Vector3(3, 2, 0);
			ProjectileObject shot = new ProjectileObject();
			shot.Initialize(Vector3.zero, 1, new GameObject("Shot"), other, shared);
			// Ten updates are enough to reach the raised target; arrival clears _Object and
			// applies the carried buff.
			for (int step = 0; step < 10; step++)
				shot.Update();
			Assert.Null(shot._Object);
			Assert.True(other.GetPhysicMaxAtk() > otherAttack);

			// fastest first, team A ahead of team B on a tie; a queued active skill goes before all
			List<BaseAI> a, b;
			battle.GetFighters(eTEAM.A, out a);
			battle.GetFighters(eTEAM.B, out b);
			// Team A gets speeds 10 to 14 by slot, B0 gets 14 and B1 gets 99, giving B1, then A4
			// before B0 on the 14 tie, then A3 down to A0.
			for (int i = 0; i < a.Count; i++)
				((FighterAI)a[i])._StatData._CurSpeed = 10 + i;
			((FighterAI)b[0])._StatData._CurSpeed = 14;
			((FighterAI)b[1])._StatData._CurSpeed = 99;
			battle.ReorderFighterTurn(false);
			// The order list is private and read by reflection, so renaming the field breaks this
			// test.
			List<BaseAI> order = (List<BaseAI>)typeof(BaseBattleManager).GetField("_vecFighterAttackOrder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(battle);
			Assert.Equal(new BaseAI[] { b[1], a[4], b[0], a[3], a[2], a[1], a[0] }, order);
			((FighterAI)a[0])._StatData._CurAP = cGameHelper.GetActiveSkill1LevelAPRequire();
			battle.OnActiveSkillUsed(eTEAM.A, 0);
			Assert.Same(a[0], order[0]);
		}
	}

	[Fact]
	public void ExpLevelsUpByTheTableAndStageProgressOnlyMovesOn()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			FighterAI fighter = Fighter(EnterPve(game, 1), eTEAM.A, 0);
			int grade = cXMLUtil.GetFighterDataByFighterIndex(0)._Grade;
			int toLevel2 = cXMLUtil.GetFighterLevelupExp(2, grade), toLevel3 = cXMLUtil.GetFighterLevelupExp(3, grade);
			// From level 1, toLevel2 + toLevel3 - 1 passes level 2 and leaves toLevel3 - 1, one
			// short of level 3.
			fighter.UpdateExp(toLevel2 + toLevel3 - 1);
			Assert.Equal(2, fighter._Level);
			Assert.Equal(toLevel3 - 1, fighter._Exp);
			// Zero exp changes nothing; one more point reaches level 3 with 0 left.
			fighter.UpdateExp(0);
			Assert.Equal(toLevel3 - 1, fighter._Exp);
			fighter.UpdateExp(1);
			Assert.Equal(3, fighter._Level);
			Assert.Equal(0, fighter._Exp);
			// the table's last level is the cap: what is left over there is dropped
			fighter._Level = 19;
			// From 19, the level 20 cost plus 5 reaches 20, and the extra 5 is not kept.
			fighter.UpdateExp(cXMLUtil.GetFighterLevelupExp(20, grade) + 5);
			Assert.Equal(20, fighter._Level);
			Assert.Equal(0, fighter._Exp);

			Assert.True(cXMLUtil.IsChallangeAbleStage(0, 1, 1));
			Assert.False(cXMLUtil.IsChallangeAbleStage(0, 1, 2));
			cXMLUtil.SaveXMLLastEpisodeAndStage(1, 2, eSTAGE_DIFFICULTY.Normal);
			// Saving 1-2 and then 1-1 still leaves 1-3 open, so a lower save does not move
			// progress back; Hard 1-1 stays closed because only normal progress was saved.
			cXMLUtil.SaveXMLLastEpisodeAndStage(1, 1, eSTAGE_DIFFICULTY.Normal);
			Assert.True(cXMLUtil.IsChallangeAbleStage(0, 1, 3));
			Assert.False(cXMLUtil.IsChallangeAbleStage((int)eSTAGE_DIFFICULTY.Hard, 1, 1));
		}
	}
}
