/*
 * Keeps ticket regeneration and the ad-view cooldown as DateTime tick timestamps on the account
 * data, where 0 means no timer is running. UpdateTicketTime grants tickets for elapsed time and
 * reports the seconds to the next one. CheckEnterGamePlayTicket spends a ticket and starts the
 * regeneration timer, while UpdateADViewCoolTime and MarkADView read and set the cooldown.
 */
using UnityEngine;
using System;

public static class TicketTimerUpdator
{
#region _Const_
	/// <summary>
	/// A DateTime tick is 100 ns, so 10,000,000 ticks make a second; 4,200,000,000 ticks are 420 s
	/// and 300,000,000 are 30 s.
	/// </summary>
	public const long	TICS_TO_ONE_SEC_DIVIDE_VALUE	= 10000000;
	public const long	TICKET_GAIN_TIME				= 4200000000; //7분
	public const long	ADVIEW_COOL_TIME				= 300000000;   // 30초
#endregion

	///티켓에 대한 마지막 시간을 업데이트 해서 남은 시간(초)을 Set해준다.
	public static void UpdateTicketTime( out int retNextUpdateRemainSec )
	{
		long RemainTicksTime = 0;
		retNextUpdateRemainSec = 0;
		AccountDataEntity AccData = cXMLUtil.GetAccountData();
		
		if( AccData._LastTicketAddTime != 0 )
		{
			DateTime CurNowTime = DateTime.Now;
			RemainTicksTime = CurNowTime.Ticks - AccData._LastTicketAddTime;
			// Example: 900 s since the stored time grants two tickets, moves the stored time on by
			// 840 s and leaves 60 s, so the result is 420 - 60 = 360 s. Exactly 420 s grants
			// nothing because the test is strict, and reaching the maximum stops the timer.
			while( TICKET_GAIN_TIME < RemainTicksTime )
			{
				AccData._LastTicketAddTime += TICKET_GAIN_TIME;
				AccData._Tickets++;
				RemainTicksTime = RemainTicksTime - TICKET_GAIN_TIME;
				
				if( cXMLUtil.MAX_GAME_TICKET_COUNT <= AccData._Tickets )
				{
					AccData._LastTicketAddTime = 0;
					RemainTicksTime = 0;
					break;
				}
			}

			XMLLoadManager.s_Instance._GameSaveData.SaveAccount( XMLLoadManager.VERSION_STR );
		}
		
		if(RemainTicksTime != 0)
		{
			RemainTicksTime = TICKET_GAIN_TIME - RemainTicksTime;
			retNextUpdateRemainSec = (int)(RemainTicksTime / TICS_TO_ONE_SEC_DIVIDE_VALUE);
		}
	}

	public static bool CheckEnterGamePlayTicket()
	{
		AccountDataEntity AccData = cXMLUtil.GetAccountData();

		///티켓이 없다면 리턴
		if( 0 >= AccData._Tickets )
		{
			SimplePopup.ReCreateInstance( UIManager.GetLobbyUI()._UIAnchorRootNode );
			SimplePopup.s_Instance.Setup( ePOPUP_TYPE.NoYes, NetMessageList.Get( eNET_MESSAGE_TYPE.TicketShortage ), true );
			SimplePopup.s_Instance._CallbackTowBtnOf1Handler = delegate() {
					SimplePopup.ReleaseInstance();
				};
			SimplePopup.s_Instance._CallbackTowBtnOf2Handler = delegate() {
					SimplePopup.ReleaseInstance();
					UIManager.GetLobbyUI()._PurchaseDlg.SetShow();
				};
			return false;
		}
		
		// The spent ticket is not saved here; the caller's later save writes it. A timer that is
		// already running keeps its start time, so progress toward the next ticket is not lost.
		AccData._Tickets--;
		
		if( cXMLUtil.MAX_GAME_TICKET_COUNT <= AccData._Tickets )
			return true;
		
		if(AccData._LastTicketAddTime == 0)
		{
			AccData._LastTicketAddTime = DateTime.Now.Ticks;
		}

		return true;
	}

	public static int UpdateADViewCoolTime()
	{
		long RemainTicksTime 	= 0;
		AccountDataEntity AccData = cXMLUtil.GetAccountData();

		if( AccData._LastADViewTime != 0 )
		{
			RemainTicksTime = DateTime.Now.Ticks - AccData._LastADViewTime;
			if( ADVIEW_COOL_TIME < RemainTicksTime )
			{
				//--- 쿨타임이 지났으면 0으로
				AccData._LastADViewTime = 0;
				XMLLoadManager.s_Instance._GameSaveData.SaveAccount( XMLLoadManager.VERSION_STR );
				return 0;
			}
		}
		else
		{
			return 0;
		}
		
		// Example: 12 s after MarkADView gives (300,000,000 - 120,000,000) / 10,000,000 = 18 s;
		// the division truncates, so 11.5 s elapsed also gives 18.
		RemainTicksTime = ADVIEW_COOL_TIME - RemainTicksTime;
		return (int)(RemainTicksTime / TICS_TO_ONE_SEC_DIVIDE_VALUE);
	}

	public static void MarkADView()
	{
		AccountDataEntity AccData = cXMLUtil.GetAccountData();
		AccData._LastADViewTime = DateTime.Now.Ticks;
		XMLLoadManager.s_Instance._GameSaveData.SaveAccount( XMLLoadManager.VERSION_STR );  
	}

}
