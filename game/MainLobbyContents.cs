/*
 * Drives the lobby HUD labels for gold, tickets, the ticket timer and the player name, found by
 * name under the HUDContent child of the given root. Initialize must run first, since it finds the
 * labels, wires the ad-view button and fills the labels; later calls refresh them from the account
 * data.
 */
using UnityEngine;

public class MainLobbyContents {
	private const string CONTENT_ROOT_NODE_NAME 	= "HUDContent";
	private const string LB_GOLD_NAME				= "lbGold";
	private const string LB_TICKET_NAME				= "lbTicket";
	private const string LB_TICKET_TIMER 			= "Lb_Timer";
	private const string LB_USER_NAME 				= "lbUserName";
	private const string BTN_ADVIEW_GOLD			= "btn_adplay";

	private Transform  	_Root;
	private UILabel		_lbGold;
	private UILabel		_lbTicket;
	private UILabel		_lbTicketTimer;
	private UILabel		_lbUserName;

	public void Initialize( Transform Root )
	{
		//------- Initialize --------------------
		_Root 				= cUtility.FindObjectByName( Root, CONTENT_ROOT_NODE_NAME );
		_lbGold 			= cNGUIUtil.FindAndGetUILabelComponent( _Root, LB_GOLD_NAME );
		_lbTicket			= cNGUIUtil.FindAndGetUILabelComponent( _Root, LB_TICKET_NAME );
		_lbTicketTimer		= cNGUIUtil.FindAndGetUILabelComponent( _Root, LB_TICKET_TIMER );
		_lbUserName			= cNGUIUtil.FindAndGetUILabelComponent( _Root, LB_USER_NAME );

		Transform adBtn = cUtility.FindObjectByName( _Root, BTN_ADVIEW_GOLD );
		// AddComponent adds a new UIButtonMessage on each call, so running Initialize again on the
		// same hierarchy gives the button a second sender.
		UIButtonMessage adBtnCall 	= adBtn.gameObject.AddComponent<UIButtonMessage>();
		adBtnCall.target 			= LobbyUIInteraction.GetInteraction().gameObject;
		adBtnCall.functionName 		= LobbyUIInteraction.FUNC_GOLD_ADVIEW2_CLICK;

		UpdateAccountInfo();
	}

	public void UpdateTicketInfo( int Remain )
	{
		AccountDataEntity AccData = cXMLUtil.GetAccountData();
		
		_lbTicketTimer.text = cUtility.GetTimeFormatStringBySecCount( UIManager.GetLobbyUI()._TicketAddRemainTime );
		_lbTicket.text		= AccData._Tickets.ToString();  
	}

	public void UpdateAccountInfo( bool bChangeCharImg=false )
	{
		AccountDataEntity AccData = cXMLUtil.GetAccountData();
		
		// Values are read fresh from the account data on every call, so this must be called after
		// gold, tickets or the name change for the labels to show it.
		_lbGold.text 		= AccData._Gold.ToString();
		_lbTicket.text		= AccData._Tickets.ToString();
		_lbUserName.text	= AccData._NickName;
	}

}
