/*
 * Builds the purchase popup from a prefab under a given parent and passes its root to
 * InappManager. It wires the close button and two rewarded-ad buttons with UIButtonMessage
 * components that message the lobby interaction object, whose callback delegates point back into
 * this dialog. OnUpdate reads the remaining ad cooldown and shows it. Clicking an ad button checks
 * that cooldown and the account cap, then, on Android or the Windows editor, registers a reward
 * callback and shows an ad. The reward callback runs a coroutine that adds tickets or gold, saves
 * the account, refreshes the lobby and shows a confirmation popup.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Collections;

public class PurchaseDlg : BaseDialog
{
	private const string PURCHASE_DLG_PREFAB = "NGUIRes/Prefab/PopUp_Purchase";
	
	private const string BTN_CLOSE = "Btn_Close";
	
	private const string BTN_AD_VIEW1 = "Btn_PlayView_01";
	private const string BTN_AD_VIEW2 = "Btn_PlayView_02";
	
	private const string LB_ADVIEW_TICKET_ADD_COUNT = "lbTicketAddCount";
	private const string LB_ADVIEW_GOLD_ADD_COUNT = "lbGoldAddCount";
	
	private const string LB_ADVIEW_COOL_TIME = "lbADViewCoolTime";
	
	private const int PURCHASE1_GOLDADD	 = 90000;
	private const int PURCHASE2_GOLDADD  = 400000;
	private const int PURCHASE3_GOLDADD	 = 900000;
	
	private const int PURCHASE1_TICKETADD = 5;
	private const int PURCHASE2_TICKETADD = 20;
	private const int PURCHASE3_TICKETADD = 40;
	
	/// <summary>
	/// Rewards granted per completed ad: tickets for the first button and gold for the second; the
	/// same values are written into the button labels.
	/// </summary>
	private const int AD_VIEW1_TICKET_ADD_COUNT = 2;
	private const int AD_VIEW2_GOLD_ADD_COUNT = 5000;
	
	private Transform _Root;
	
	private UILabel _lbADCoolTime;
	/// <summary>
	/// Seconds of ad cooldown left, as last read in OnUpdate; the ad checks treat any value above
	/// zero as blocking.
	/// </summary>
	private int _ADViewCoolTime;
	
	/// <summary>
	/// Starts true so that the SetHide at the end of Initialize passes its guard and actually
	/// deactivates the new popup.
	/// </summary>
	public bool _IsShow = true;

	public override void SetShow()
	{
		if(_IsShow == true)
			return;

		_Root.gameObject.SetActive(true);
		_IsShow = true;
	}

	public override void SetHide()
	{
		if(_IsShow == false)
			return;

		_Root.gameObject.SetActive(false);
		_IsShow = false;
	}
	
	/// <summary>
	/// Must run before OnUpdate, because PreCacheUIControls caches the cooldown label that OnUpdate
	/// writes to.
	/// </summary>
	public void Initialize(Transform Root)
	{
		GameObject instGo = GameObject.Instantiate(Resources.Load(PURCHASE_DLG_PREFAB)) as GameObject;
		_Root = instGo.transform;
		// The local position and scale are reset after parenting, so the prefab sits at the
		// parent's origin at unit scale instead of keeping its saved transform.
		_Root.parent = Root;
		_Root.localPosition = Vector3.zero;
		_Root.localScale = Vector3.one;
		
		InappManager.Instance.UIInit(_Root);
		
		SetCloseButtonEvent();
		
		PreCacheUIControls();
		
		InitLocalizedUITexts();
		
		SetHide();
	}
	
	public void OnUpdate()
	{
		// The value is stored so the ad checks see the latest cooldown; for example, 65 seconds
		// left is shown through GetTimeFormatStringBySecCount and blocks both ad buttons.
		_ADViewCoolTime = TicketTimerUpdator.UpdateADViewCoolTime();
		_lbADCoolTime.text = cUtility.GetTimeFormatStringBySecCount(_ADViewCoolTime);
	}
	
	private void SetCloseButtonEvent()
	{
		var LInter = LobbyUIInteraction.GetInteraction();
		var BtnClose = cUtility.FindObjectByName(_Root, BTN_CLOSE);

		// The click is sent as a named message to the lobby interaction object, while the actual
		// hide is stored in its CallGoldPurchaseCloseClick delegate.
		UIButtonMessage btnMsg = BtnClose.gameObject.AddComponent<UIButtonMessage>();
		btnMsg.target = LInter.gameObject;
		btnMsg.functionName = "OnGoldPurchaseCloseClick";
		LInter.CallGoldPurchaseCloseClick = () =>
		{
			SetHide();
		};
	}
	
	private void PreCacheUIControls()
	{
		_lbADCoolTime = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ADVIEW_COOL_TIME);
		
		var AD_VIEW01 = cUtility.FindObjectByName(_Root, BTN_AD_VIEW1);
		var lbTicketCount = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ADVIEW_TICKET_ADD_COUNT);
		// The reward counts are constants, so their labels are filled once here rather than on
		// every update.
		lbTicketCount.text = AD_VIEW1_TICKET_ADD_COUNT.ToString();
		
		var AD_VIEW02 = cUtility.FindObjectByName(_Root, BTN_AD_VIEW2);
		var lbGoldCount = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_ADVIEW_GOLD_ADD_COUNT);
		lbGoldCount.text = AD_VIEW2_GOLD_ADD_COUNT.ToString();
		
		SetADViewButtonEvents(AD_VIEW01, AD_VIEW02);
	}
		
	private void SetADViewButtonEvents(Transform ADView1, Transform ADView2)
	{
		var LInter = LobbyUIInteraction.GetInteraction();
		
		UIButtonMessage btnMsg1 = ADView1.gameObject.AddComponent<UIButtonMessage>();
		btnMsg1.target = LInter.gameObject;
		btnMsg1.functionName = "OnTicketPurchaseADView_01_Click";
		// Each button has its own delegate slot on the shared interaction object, and assigning
		// the slot replaces any callback stored there before.
		LInter.CallTicketPurchaseADView1Click = () =>
		{
			TryTicketGainADView();
		};
		
		UIButtonMessage btnMsg2 = ADView2.gameObject.AddComponent<UIButtonMessage>();
		btnMsg2.target = LInter.gameObject;
		btnMsg2.functionName = "OnGoldPurchaseADView_02_Click";
		LInter.CallGoldPurchaseADView2Click = () =>
		{
			TryADGoldGainView();
		};
	}

	
	private void TryTicketGainADView()
	{
		// The cooldown check comes first, so while the cooldown runs the player sees the cooldown
		// popup even if the ticket cap is also reached.
		if(false == CheckADCoolTime())
			return;
		
		if(false == CheckMaxTicketGain())
			return;
		
		// On any other platform the click passes both checks and then does nothing, with no popup.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			// The reward callback is registered before the ad is shown; the reward itself is
			// deferred to a coroutine run on the lobby interaction object.
			ADManager.Instance.SetActionCompleteReward
			(
				delegate
				{
					var LInter = LobbyUIInteraction.GetInteraction();
					LInter.StartCoroutine(CompleteADTicketView());
				}
			);
			
			// The cooldown is marked only when ShowRewardedAd returns true, so a failed show
			// leaves the player free to try again.
			if(ADManager.Instance.ShowRewardedAd())
			{
				TicketTimerUpdator.MarkADView();
			}
		}
	}
	
	IEnumerator CompleteADTicketView()
	{
		// Waits one frame, so the grant, save and popup run on the next frame rather than directly
		// inside the ad callback.
		yield return null;

		cXMLUtil.AddAccountTicket(AD_VIEW1_TICKET_ADD_COUNT);
		
		XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
		UIManager.GetLobbyUI().UpdateAccountInfo();
		
		eNET_MESSAGE_TYPE Msg = eNET_MESSAGE_TYPE.ContentsGiveComplete;
		// The popup is recreated under the lobby anchor and released by its single OK button.
		SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
		SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(Msg), true);
		SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
		{
			SimplePopup.ReleaseInstance();
		};
	}
	
	/// <summary>
	/// Same flow as TryTicketGainADView, but checked against the gold cap and paid out by
	/// CompleteADGoldView.
	/// </summary>
	private void TryADGoldGainView()
	{
		if(false == CheckADCoolTime())
			return;
		
		if(false == CheckMaxGoldGain())
			return;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			ADManager.Instance.SetActionCompleteReward
			(
				delegate
				{
					var LInter = LobbyUIInteraction.GetInteraction();
					LInter.StartCoroutine(CompleteADGoldView());
				}
			);
			
			if(ADManager.Instance.ShowRewardedAd())
			{
				TicketTimerUpdator.MarkADView();
			}
		}
	}
	
	IEnumerator CompleteADGoldView()
	{
		yield return null;

		cXMLUtil.AddAccountGold(AD_VIEW2_GOLD_ADD_COUNT);
		
		XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);
		UIManager.GetLobbyUI().UpdateAccountInfo();
		
		eNET_MESSAGE_TYPE Msg = eNET_MESSAGE_TYPE.ContentsGiveComplete;
		SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
		SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(Msg), true);
		SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
		{
			SimplePopup.ReleaseInstance();
		};
	}
	
	
	private bool CheckADCoolTime()
	{
		// Msg becomes ADCoolTime only on the blocking path; a cooldown of zero or less returns
		// true without showing any popup.
		eNET_MESSAGE_TYPE Msg = eNET_MESSAGE_TYPE.Error;
		
		if(0 < _ADViewCoolTime)
		{
			Msg = eNET_MESSAGE_TYPE.ADCoolTime;
		}
		else
		{
			return true;
		}
		
		SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
		SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(Msg), true);
		SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
		{
			SimplePopup.ReleaseInstance();
		};
		
		return false;
	}
	
	private bool CheckMaxGoldGain()
	{
		AccountDataEntity accData = cXMLUtil.GetAccountData();

		// The cap is inclusive: 999999999 is allowed, so with 999994999 gold the 5000 reward still
		// goes through, but with 999995000 it is refused.
		if((accData._Gold + AD_VIEW2_GOLD_ADD_COUNT) > cXMLUtil.MAX_GOLD_GAIN)
		{
			SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
			SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(eNET_MESSAGE_TYPE.MaxCountReached), true);
			SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
			{
				SimplePopup.ReleaseInstance();
			};
			return false;
		}
		return true;
	}
	
	private bool CheckMaxTicketGain()
	{
		AccountDataEntity accData = cXMLUtil.GetAccountData();

		// The check uses the total after the reward: tickets plus 2 must not exceed
		// MAX_TICKET_COUNT, so an account 1 below the cap is refused while one 2 below is allowed.
		if((accData._Tickets + AD_VIEW1_TICKET_ADD_COUNT) > cXMLUtil.MAX_TICKET_COUNT)
		{
			SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
			SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,  NetMessageList.Get(eNET_MESSAGE_TYPE.MaxCountReached), true);
			SimplePopup.s_Instance._CallbackOneBtnHandler = delegate
			{
				SimplePopup.ReleaseInstance();
			};
			return false;
		}
		return true;
	}
	
	private void InitLocalizedUITexts()
	{
		// Each row names a node under the root. If the row's label name is empty, the UILabel sits
		// on that node itself; otherwise it is searched for beneath the node.
		XMLUI_PurchaseDlgStringDataDataSetEntity[] StrData = XMLLoadManager.s_Instance._PurchaseDlgString.GetArray();

		foreach(XMLUI_PurchaseDlgStringDataDataSetEntity d in StrData)
		{
			Transform TargetNode = cUtility.FindObjectByName(_Root, d.Str_TagetNode_Name);
			UILabel label;

			if(cUtility.IsEmptyXMLString(d.Str_Label_Name))
			{
				label = TargetNode.GetComponent<UILabel>();
			}
			else
			{
				label = cNGUIUtil.FindAndGetUILabelComponent(TargetNode, d.Str_Label_Name);
			}

			// One of three text variants is chosen by GetLocalizedString, then passed through
			// CheckNewLineCodeBuild before it is set on the label.
			string message = cUtility.GetLocalizedString(d.Str_TextE, d.Str_TextK, d.Str_TextC);
			label.text = cUtility.CheckNewLineCodeBuild(message);
		}
	}
}
