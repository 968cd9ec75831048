/*
 * Static helpers over the XMLLoadManager singleton. They read static tables by key or by linear
 * scan, and read or edit the loaded save data: account, fighter list and game options. Scans
 * return the first match in table order, and most lookups report no match as null rather than
 * throwing. Nothing here writes account or fighter changes to storage; only
 * SaveXMLLastEpisodeAndStage calls SaveGameOption, to persist the stage progress it updates.
 */
using UnityEngine;
using System.Collections.Generic;

// XML Data와 혼합한 서비스 ( XMLLoadManager 의존 형태, 정적 메서드들 )
public static class cXMLUtil
{
	public const int ID_ERROR = -1;
	public const int INFINITY_MODE_START_EPISODE_ID = 1000;
	
	// 카드 선택전투 적의 ID는 1000~1999의 ID가 배정된다.
	public const int CARD_BATTLE_MODE_NPC_ID_START = 1000;
	
	public const int MAX_SET_ITEM_COUNT			= 4;
	public const int MAX_ITEM_OPTION 			= 4;
	public const int MAX_ITEM_ENCHANT_LEVEL 	= 10; // 장비레벨 최대 10~+9 (제한은 없다.)

	public const float ITEM_ENCHANT_SAME_EQUIP_TYPE_EXP_BONUS 	= 0.3f;
	
	public const int MAX_GOLD_GAIN 				= 999999999; // 보유가능 최대 금액
	public const int MAX_TICKET_COUNT 			= 99; // 보유가능 최대 입장권
        /// <summary>
        /// MAX_GAME_TICKET_COUNT marks where recharging stops, while MAX_TICKET_COUNT limits what
        /// can be held, so AddAccountTicket can raise the count above 10 up to 99.
        /// </summary>
        public const int MAX_GAME_TICKET_COUNT      = 10; // 충전으로 채워지는 최대 입장권


        
        

        #region Account
        // 특정 플레이어 Account 데이터의 빈번한 호출을 간소화 하기 위한..
        public static AccountDataEntity GetAccountData()
        {
            return XMLLoadManager.s_Instance._GameSaveData._SaveAccountData._EntityData;
        }

        public static void AddAccountTicket(int TicketCount)
	{
		AccountDataEntity entity = GetAccountData();
		
		// Reaching the recharge cap resets the recharge timer. For example, 8 tickets plus 3 gives
		// 11, so _LastTicketAddTime becomes 0, and 11 is stored because it is under 99.
		if (cXMLUtil.MAX_GAME_TICKET_COUNT <= entity._Tickets + TicketCount)
		{
			entity._LastTicketAddTime = 0; // 최대 수치 이상일시 충전시간은 초기화..
		}
		
		// The hold cap clamps rather than rejects: 97 plus 5 stores 99. A negative count is added
		// as it is.
		if (cXMLUtil.MAX_TICKET_COUNT < entity._Tickets + TicketCount)
		{
			entity._Tickets = cXMLUtil.MAX_TICKET_COUNT;
		}
		else
		{
			entity._Tickets += TicketCount;
		}
	}
	
	
	public static void AddAccountGold(int Gold)
	{
		AccountDataEntity entity = GetAccountData();
		
		// The sum is clamped at MAX_GOLD_GAIN: 999999000 plus 5000 stores 999999999.
		if (cXMLUtil.MAX_GOLD_GAIN < entity._Gold + Gold)
		{
			entity._Gold = cXMLUtil.MAX_GOLD_GAIN;
		}
		else
		{
			entity._Gold += Gold;
		}
	}

        #endregion

        // FighterList의 IndexID로 Player Fighter의 데이터중 하나를 교체한다.
        public static void UpdateItemEquipmentID(int FighterListIdx, eITEM_PARTS ePart, int ItemID)
        {
			// FighterListIdx must be a valid index into the saved fighter list, since
			// GetFighterDataByFighterIndex returns null for anything else.
			PlayerCharDataEntity targetPlayer = cXMLUtil.GetFighterDataByFighterIndex(FighterListIdx);
			
			// A part with no case here leaves the fighter unchanged.
			switch(ePart)
			{
			case eITEM_PARTS.Weapon:
					targetPlayer._WeaponItemIndex = ItemID;
					break;
			case eITEM_PARTS.Body:
					targetPlayer._BodyItemIndex = ItemID;
					break;
			case eITEM_PARTS.Boots:
					targetPlayer._BootsItemIndex = ItemID;
					break;
			case eITEM_PARTS.Acc:
					targetPlayer._AccItemIndex = ItemID;
					break;
			case eITEM_PARTS.Ability:
					targetPlayer._AbilityItemIndex = ItemID;
					break;
			}
        }
        
	// FighterList의 IndexID로 Player Fighter의 데이터중 하나를 교체한다.
	public static void UpdateSkillEquipmentID(int FighterListIdx, eSKILL_TYPE SkillTy, int Level)
	{
			PlayerCharDataEntity targetPlayer = cXMLUtil.GetFighterDataByFighterIndex(FighterListIdx);
			
			// Physical and magic variants share one field each: both auto types set _AutoSkillLv,
			// and both active types set _ActiveSkillLv.
			switch(SkillTy)
			{
			case eSKILL_TYPE.PhysicAutoSkill:
					targetPlayer._AutoSkillLv = Level;
					break;
			case eSKILL_TYPE.MagicAutoSkill:
					targetPlayer._AutoSkillLv = Level;
					break;
			case eSKILL_TYPE.PhysicActiveSkill:
					targetPlayer._ActiveSkillLv = Level;
					break;
			case eSKILL_TYPE.MagicActiveSkill:
					targetPlayer._ActiveSkillLv = Level;
					break;
			case eSKILL_TYPE.PassiveSkill:
					targetPlayer._PassiveSkillLv = Level;
					break;
			}
	}
        


        #region GradeResource XML
        public static XMLGradeResourceListDataSetEntity GetXMLGradeResourceEntityData(int iGrade)
        {
            // The null check returns the same value it tests, so this behaves like the direct
            // keyed lookup.
            XMLGradeResourceListDataSetEntity Entity = XMLLoadManager.s_Instance._GradeResList.GetEntityDataByKey(iGrade);

            if (Entity == null)
            {
                return null;
            }

            return Entity;
        }
        #endregion

        #region Fighter XML
        public static XMLFighterStatListDataSetEntity GetXMLFighterStatData(int FighterID)
        {
            return XMLLoadManager.s_Instance._FighterStatList.GetEntityDataByKey(FighterID);
        }
        public static XMLFighterPrefabListDataSetEntity GetXMLFighterPrefabData(int FighterID)
        {
            return XMLLoadManager.s_Instance._FighterPrefabList.GetEntityDataByKey(FighterID);
        }

        public static XMLFighterGameDirectorListDataSetEntity GetXMLFighterDirectorData(int FighterID)
        {
            return XMLLoadManager.s_Instance._FighterGameDiretorList.GetEntityDataByKey(FighterID);
        }

        // 캐릭터 이펙트 액션정보 테이블
        public static XMLFighterEffectListDataSetEntity GetXMLFighterEffectData(int FighterID)
        {
            return XMLLoadManager.s_Instance._FighterEffectList.GetEntityDataByKey(FighterID);
        }

        public static XMLFighterCardAniDataDataSetEntity GetFighterCardAniData()
        {
            // Only the first row of the card animation table is used.
            return XMLLoadManager.s_Instance._FighterCardData._Data.Data[0];
        }

        #endregion

        #region Skill XML
        // GroupID는 캐릭터가 가진 유니크 스킬 그룹이다.
        // SkillLv는 Lv 1~5 중의 하나가 된다.
        public static XMLSkillListDataSetEntity GetXMLSkillData(int SkillGroupID, int SkillLv)
        {
            // SkillGroupID is matched against i_SkillID together with the level, unlike the unique
            // row key used by GetXMLSkillDataByID.
            XMLSkillListDataSetEntity[] EntityArray = XMLLoadManager.s_Instance._SkillList._Data.Data;

            // The linear scan returns the first row whose group ID and level both match, or null
            // if none does.
            foreach (XMLSkillListDataSetEntity entity in EntityArray)
            {
                if (entity.i_SkillID == SkillGroupID && entity.i_Level == SkillLv)
                    return entity;
            }

            return null;
        }

        public static XMLSkillListDataSetEntity GetXMLSkillDataByID(int UniqueID)
        {
            return XMLLoadManager.s_Instance._SkillList.GetEntityDataByKey(UniqueID);
        }

        #endregion

        #region TurnBuff XML
        public static XMLBuffTypeEffectListDataSetEntity GetXMLBuffTypeEffectDataByBuffID(int iBuffID)
        {
            return XMLLoadManager.s_Instance._BuffTypeEffectList.GetEntityDataByKey(iBuffID);
        }

        public static XMLTurnBuffListDataSetEntity[] GetXMLTurnBuffList(int BuffLevel) // 버프레벨 (-2 ~ 2) 중 하나
        {
            List<XMLTurnBuffListDataSetEntity> ResultList = null;
            XMLTurnBuffListDataSetEntity[] EntityList = XMLLoadManager.s_Instance._TurnBuffList.GetArray();

            // Entries with the given buff level are collected in table order.
            foreach (XMLTurnBuffListDataSetEntity entity in EntityList)
            {
                if (BuffLevel == entity.i_BuffLevel)
                {
                    if (null == ResultList)
                        ResultList = new List<XMLTurnBuffListDataSetEntity>();

                    ResultList.Add(entity);
                }
            }

            // No match gives null, not an empty array, so callers must test for null before
            // iterating.
            if (null != ResultList)
                return ResultList.ToArray();

            return null;
        }

        public static XMLTurnBuffListDataSetEntity GetXMLTurnBuff(int ID)
        {
            return XMLLoadManager.s_Instance._TurnBuffList.GetEntityDataByKey(ID);
        }

        #endregion


        #region Player XML
        public static PlayerCharDataEntity GetFighterDataByFighterIndex(int IndexInFighterList)
        {
            // Negative indexes, and indexes at or past the list count, return null instead of
            // throwing.
            if (XMLLoadManager.s_Instance._GameSaveData._SaveCharListData._EntityList.Count <= IndexInFighterList ||
				0 > IndexInFighterList)
            {
                return null;
            }

            return XMLLoadManager.s_Instance._GameSaveData._SaveCharListData._EntityList[IndexInFighterList];
        }
        #endregion

        #region Level XML
        public static void GetXMLStageBalanceData(int iEpisode, int iStage, int iDifficulty, out List<XMLStageBalanceListDataSetEntity> rvecBalance)
        {
            // Unlike GetXMLStageData, the list is always created, so no match yields an empty list
            // rather than null. Rows are matched on episode and stage.
            rvecBalance = new List<XMLStageBalanceListDataSetEntity>();

            XMLStageBalanceListDataSetEntity[] entityArray = XMLLoadManager.s_Instance._StageBalanceList.GetArray();

            foreach (XMLStageBalanceListDataSetEntity entity in entityArray)
            {
                if (entity.i_Episode == iEpisode &&
                    entity.i_Stage == iStage)
                {
                    rvecBalance.Add(entity);
                }
            }
        }

        public static void GetXMLStageData(int iEpisode, int iStage, int iDifficulty, out List<XMLStageListDataSetEntity> rvecStage)
        {
            // This stays null when no row has this episode and stage number.
            rvecStage = null;

            XMLStageListDataSetEntity[] entityArray = XMLLoadManager.s_Instance._StageList.GetArray();

            foreach (XMLStageListDataSetEntity entity in entityArray)
            {
                if (entity.i_Episode == iEpisode &&
                    entity.i_StageNum == iStage)
                {
                    if (null == rvecStage)
                        rvecStage = new List<XMLStageListDataSetEntity>();

                    rvecStage.Add(entity);
                }
            }
        }
        
        public static int GetXMLStageLastNumByEpisode(int Episode)
        {
            int LastStage = -1;

            XMLStageListDataSetEntity[] entityArray = XMLLoadManager.s_Instance._StageList.GetArray();

            foreach(XMLStageListDataSetEntity entity in entityArray)
            {
                if (Episode == entity.i_Episode)
                {
                    // The largest stage number seen for the episode is kept. Rows numbered 1, 3
                    // and 2 return 3, and an episode with no rows returns -1.
                    LastStage = (entity.i_StageNum < LastStage) ? LastStage : entity.i_StageNum;
                }
            }
            
            return LastStage;
        }

	// 현재 XML Stage List내의 마지막 에피소드 번호를 반환한다.
        public static int GetXMLStageDataToLastEpisodeNum()
        {
            // An empty stage table returns -1.
            int LastEpisode = -1;

            XMLStageListDataSetEntity[] entityArray = XMLLoadManager.s_Instance._StageList.GetArray();

            foreach (XMLStageListDataSetEntity entity in entityArray)
            {
                if (LastEpisode < entity.i_Episode)
                {
                    LastEpisode = entity.i_Episode;
                }
            }

            return LastEpisode;
        }

        public static bool IsChallangeAbleStage(int Difficulty, int Episode, int Stage)
        {
            // Progress for the chosen difficulty comes from the saved game options; a difficulty
            // with no case leaves both values at -1.
            GameOptionDataEntity GameOpt = cXMLUtil.GetGameOption();

            int LastEpidode = -1;
            int LastStage = -1;

            switch ((eSTAGE_DIFFICULTY)Difficulty)
            {
                case eSTAGE_DIFFICULTY.Normal:
                    LastEpidode = GameOpt._NormalLastEpisode;
                    LastStage = GameOpt._NormalLastStage;
                    break;
                case eSTAGE_DIFFICULTY.Hard:
                    LastEpidode = GameOpt._HardLastEpisode;
                    LastStage = GameOpt._HardLastStage;
                    break;
                case eSTAGE_DIFFICULTY.VeryHard:
                    LastEpidode = GameOpt._VeryHardLastEpisode;
                    LastStage = GameOpt._VeryHardLastStage;
                    break;
            }

            // 유저 언락단계가 0일때 Normal을 제외하고는 입장불가
            if (Difficulty != (int)eSTAGE_DIFFICULTY.Normal && LastStage == 0)
            {
                return false;
            }

            // Episode and stage are compared separately, and one stage past the saved last stage
            // is allowed. With saved values 2 and 3, episode 1 stage 4 passes while episode 2
            // stage 5 fails; on Normal, a saved stage of 0 still allows stage 1.
            if (LastEpidode >= Episode && LastStage + 1 >= Stage)
            {
                return true;
            }

            return false;
        }

	// 예를들어 어떤 캐릭터의 입장에서 targetlevel로 가기 위해 등급에 따른 필요 경험치를 반환한다.
	// targetlevel을 1로 설정하면 Fighter의 종류에 상관없이 Lv2로 가기위한 필요 경험치를 반환한다.
	public static int GetFighterLevelupExp(int TargetLevel, int iGrade)
	{
			XMLLevelupExpDataSetEntity Entity = cXMLUtil.GetXMLLevelupExpEntity(TargetLevel);
			
			// The grade picks the column in the level's row; a grade with no case returns 0.
			switch((eGRADE)iGrade)
			{
			case eGRADE.D:
				return Entity.i_D_FighterExp;
			case eGRADE.C:
				return Entity.i_C_FighterExp;
			case eGRADE.B:
				return Entity.i_B_FighterExp;
			case eGRADE.A:
				return Entity.i_A_FighterExp;
			case eGRADE.S:
				return Entity.i_S_FighterExp;
			}
			
			return 0;
	}
	
	public static XMLLevelupExpDataSetEntity GetXMLLevelupExpEntity(int TargetLevel)
	{
			// The table is keyed by byte, so TargetLevel must stay within 0 to 255; a larger value
			// is cast to a different key, for example 256 becomes 0.
			XMLLevelupExpDataSetEntity ExpEntity = XMLLoadManager.s_Instance._LevelupExp.GetEntityDataByKey((byte)TargetLevel);
			
			// As with the grade lookup, this check returns the same value it tests.
			if (null == ExpEntity)
            {
                return null;
            }
			
            return ExpEntity;
	}
	
        // FighterID와 등급에 맞는 레벨업 데이터를 반환한다.
        public static XMLFighterLevelupListDataSetEntity GetXMLLevelupData(int FighterID, int iGrade)
        {
            XMLFighterLevelupListDataSetEntity[] EntityArray = XMLLoadManager.s_Instance._FighterLevelupData.GetArray();

            foreach (XMLFighterLevelupListDataSetEntity entity in EntityArray)
            {
                // Returns the first row that matches both fighter ID and grade, or null.
                if (entity.i_TargetFighterID == FighterID && entity.i_Grade == iGrade)
                {
                    return entity;
                }
            }

            return null;
        }
        #endregion


        #region Item XML
	// 아이템 ID로 XMLItemList에서 데이터 반환
	public static XMLItemListDataSetEntity GetXMLItemData(int ItemID)
	{
		return XMLLoadManager.s_Instance._ItemList.GetEntityDataByKey(ItemID);
	}
	
	
	// GroupID와 Level을 사용하여 XMLItemList에서 데이터 반환
        public static XMLItemListDataSetEntity GetXMLItemData(int GroupID, int Level)
        {
            XMLItemListDataSetEntity[] EntityArray = XMLLoadManager.s_Instance._ItemList.GetArray();

            foreach (XMLItemListDataSetEntity entity in EntityArray)
            {
                // This overload scans linearly by group and enchant level, while the single-ID
                // overload above uses the keyed lookup.
                if (entity.i_GroupID == GroupID && Level == entity.i_EnchantLv)
                {
                    return entity;
                }
            }
            return null;
        }

        #endregion


        #region GameSetting XML

        public static XMLGameSettingDataSetEntity GetGameSetting()
        {
            // Game settings are a single row, read at index 0.
            return XMLLoadManager.s_Instance._GameSetting.Get(0);
        }

        public static GameOptionDataEntity GetGameOption()
        {
            // This is the save data's option entity, the same field the stage-progress methods
            // below read and update.
            return XMLLoadManager.s_Instance._GameSaveData._SaveGameOpt._Entity;
        }

        #endregion
        
        #region InfinityMode AI XML
        public static XMLInfinityModeAIListDataSetEntity GetXMLInfinityModeAI(int IndexID)
        {
            return XMLLoadManager.s_Instance._InfinityModeAIList.GetEntityDataByKey(IndexID);
        }
        #endregion



         #region UTIL

        // FighterList XML 내의 카운팅 반환
        public static int GetMaxCountToXMLFighterStatList()
        {
            return XMLLoadManager.s_Instance._FighterStatList._MapData.Count;
        }

        #endregion

        // EP가 높을수록 어려운 스테이지, ST가 높을수록 상위 개념이다.
        // 각 level에 따라 입장가능한 마지막 스테이지를 반환한다.,
        public static void GetXMLLastEpisoeAndStage(eSTAGE_DIFFICULTY Difficulty, out int retLastEpisode, out int retLastStage)
        {
            // Both outputs stay 0 for a difficulty with no case.
            retLastEpisode = 0;
            retLastStage = 0;

            // This reads the progress that SaveXMLLastEpisodeAndStage updates, so it reflects the
            // best pair saved so far for each difficulty.
            GameOptionDataEntity Entity = XMLLoadManager.s_Instance._GameSaveData._SaveGameOpt._Entity;
            switch (Difficulty)
            {
                case eSTAGE_DIFFICULTY.Normal:
                    retLastEpisode = Entity._NormalLastEpisode;
                    retLastStage = Entity._NormalLastStage;
                    break;
                case eSTAGE_DIFFICULTY.Hard:
                    retLastEpisode = Entity._HardLastEpisode;
                    retLastStage = Entity._HardLastStage;
                    break;
                case eSTAGE_DIFFICULTY.VeryHard:
                    retLastEpisode = Entity._VeryHardLastEpisode;
                    retLastStage = Entity._VeryHardLastStage;
                    break;
            }
        }

        

        #region 게임옵션 XML
        // EP가 높을수록 어려운 스테이지, ST가 높을수록 상위 개념이다.
        public static void SaveXMLLastEpisodeAndStage(int LastEpisode, int LastStage, eSTAGE_DIFFICULTY Difficulty)
        {
            GameSaveData SaveData = XMLLoadManager.s_Instance._GameSaveData;

            switch (Difficulty)
            {
                case eSTAGE_DIFFICULTY.Normal:
                    // Progress only moves forward: the stored pair is replaced only when
                    // IsHigherGradeStage accepts the new one.
                    if (IsHigherGradeStage(SaveData._SaveGameOpt._Entity._NormalLastEpisode, SaveData._SaveGameOpt._Entity._NormalLastStage, LastEpisode, LastStage))
                    {
                        SaveData._SaveGameOpt._Entity._NormalLastEpisode = LastEpisode;
                        SaveData._SaveGameOpt._Entity._NormalLastStage = LastStage;
                    }
                    break;
                case eSTAGE_DIFFICULTY.Hard:
                    if (IsHigherGradeStage(SaveData._SaveGameOpt._Entity._HardLastEpisode, SaveData._SaveGameOpt._Entity._HardLastStage, LastEpisode, LastStage))
                    {
                        SaveData._SaveGameOpt._Entity._HardLastEpisode = LastEpisode;
                        SaveData._SaveGameOpt._Entity._HardLastStage = LastStage;
                    }
                    break;
                case eSTAGE_DIFFICULTY.VeryHard:
                    if (IsHigherGradeStage(SaveData._SaveGameOpt._Entity._VeryHardLastEpisode, SaveData._SaveGameOpt._Entity._VeryHardLastStage, LastEpisode, LastStage))
                    {
                        SaveData._SaveGameOpt._Entity._VeryHardLastEpisode = LastEpisode;
                        SaveData._SaveGameOpt._Entity._VeryHardLastStage = LastStage;
                    }
                    break;
            }

            // The options are saved on every call, even when no value changed.
            SaveData.SaveGameOption(XMLLoadManager.VERSION_STR);
        }

            // 이전 최고 데이터보다 새로운 데이터가 더 높은지 검사하여 갱신하는데 사용
        private static bool IsHigherGradeStage(int LastEpisode, int LastStage, int NewEpisode, int NewStage)
        {
            // Episode counts first, then stage, and an equal pair counts as higher. With a stored
            // 2/5, a new 1/9 or 2/3 is rejected, while 2/5 and 3/1 are accepted.
            if (LastEpisode > NewEpisode)
            {
                return false;
            }
            if (LastEpisode == NewEpisode && LastStage > NewStage)
            {
                return false;
            }

            return true;
        }
        #endregion
}
