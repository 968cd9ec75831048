/*
 * Sells three consumable gold-and-ticket bundles through Unity IAP and credits them to the saved
 * account. The lazily created singleton registers the products in Init, and the store's
 * asynchronous OnInitialized callback stores the controller and sets the ready flag that
 * RequestPurchase1-3 need. UIInit wires lobby buttons to TryPurchase1-3, which check the gold and
 * ticket caps and then ask the store to buy. The store answers through ProcessPurchase, which
 * credits, saves, refreshes the lobby and shows a popup before the completion callback, or through
 * OnPurchaseFailed, which shows a failure popup.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

/// <summary>
/// Inapp 인앱상품 창
/// </summary>
public class InappManager : IStoreListener {

	#region member variable
	/// <summary>
	/// Created on first read of Instance; the class is not a MonoBehaviour, so plain construction
	/// is enough.
	/// </summary>
	private static InappManager instance;

    // 버튼 이름
    private const string BTN_PURCHASE1 = "Btn_Purchase_01";
    private const string BTN_PURCHASE2 = "Btn_Purchase_02";
    private const string BTN_PURCHASE3 = "Btn_Purchase_03";

    // 상품 식별자
    public const string PRODUCT_NAME_PURCHASE1 = "gold_ticket.1";
    /// <summary>
    /// These IDs are registered in Init, sent to InitiatePurchase and compared with the purchased
    /// product's id in ProcessPurchase.
    /// </summary>
    public const string PRODUCT_NAME_PURCHASE2 = "gold_ticket.2";
    public const string PRODUCT_NAME_PURCHASE3 = "gold_ticket.3";

    // 해당 식별자의 보상 (하드코딩)
    public const int PRODUCT_REWARD_GOLD1   = 90000;
    public const int PRODUCT_REWARD_GOLD2   = 400000;
    public const int PRODUCT_REWARD_GOLD3   = 900000;
    public const int PRODUCT_REWARD_TICKET1 = 5;
    public const int PRODUCT_REWARD_TICKET2 = 20;
    public const int PRODUCT_REWARD_TICKET3 = 40;

    // 상품 정보
    private IStoreController m_StoreController;
    /// <summary>
    /// Both are set by OnInitialized; until then RequestPurchase1-3 return false without calling
    /// the store, and a failed initialization clears the flag again.
    /// </summary>
    private bool m_isInit = false;

    // 콜백
    private UnityEngine.Events.UnityAction m_actionComplete;
    #endregion // end region

    #region get instance
    public static InappManager Instance {
        get {  
            if (instance == null) {
                instance = new InappManager();
            }
			return instance;
		}
	}
	#endregion // end of region

	/// <summary>
    /// 초기화
    /// </summary>
    public void Init() {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // add productid
        builder.AddProduct(PRODUCT_NAME_PURCHASE1, ProductType.Consumable);
        builder.AddProduct(PRODUCT_NAME_PURCHASE2, ProductType.Consumable);
        builder.AddProduct(PRODUCT_NAME_PURCHASE3, ProductType.Consumable);

        // Initialization is asynchronous: this instance later receives OnInitialized or
        // OnInitializeFailed, so a purchase tried before that is reported as not ready.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// UI 초기화
    /// </summary>
    /// <param name="Root"></param>
    public void UIInit(Transform Root) {
        Transform goldPurchase1 = cUtility.FindObjectByName(Root, BTN_PURCHASE1);
        Transform goldPurchase2 = cUtility.FindObjectByName(Root, BTN_PURCHASE2);
        Transform goldPurchase3 = cUtility.FindObjectByName(Root, BTN_PURCHASE3);

        SetPurchaseButtonEvents(goldPurchase1, goldPurchase2, goldPurchase3);
    }

    /// <summary>
    /// 구매 버튼 이벤트 설정
    /// </summary>
    /// <param name="Purchase1"></param>
    /// <param name="Purchase2"></param>
    /// <param name="Purchase3"></param>
    private void SetPurchaseButtonEvents(Transform Purchase1, Transform Purchase2, Transform Purchase3) {
        // Each button gets a UIButtonMessage that sends the named method to the lobby interaction
        // object, whose delegate set here runs the matching TryPurchase. AddComponent adds a new
        // component on every call, so running UIInit again stacks another one per button.
        LobbyUIInteraction Interaction = LobbyUIInteraction.GetInteraction();

        UIButtonMessage buttonMessage = Purchase1.gameObject.AddComponent<UIButtonMessage>();
        buttonMessage.target = Interaction.gameObject;
        buttonMessage.functionName = "OnGoldPurchase_01_Click";
        Interaction.CallGoldPurchase1Click = delegate () {
            TryPurchase1();
        };

        buttonMessage = Purchase2.gameObject.AddComponent<UIButtonMessage>();
        buttonMessage.target = Interaction.gameObject;
        buttonMessage.functionName = "OnGoldPurchase_02_Click";
        Interaction.CallGoldPurchase2Click = delegate () {
            TryPurchase2();
        };

        buttonMessage = Purchase3.gameObject.AddComponent<UIButtonMessage>();
        buttonMessage.target = Interaction.gameObject;
        buttonMessage.functionName = "OnGoldPurchase_03_Click";
        Interaction.CallGoldPurchase3Click = delegate () {
            TryPurchase3();
        };
    }

    /// <summary>
    /// 액션 종료시 콜백 설정
    /// </summary>
    /// <param name="actionComplete"></param>
    public void SetCompleteAction(UnityEngine.Events.UnityAction actionComplete) {
        // Replaces any earlier callback; passing null means nothing runs after a purchase.
        m_actionComplete = actionComplete;
    }

    /// <summary>
    /// 구매버튼 클릭 시
    /// </summary>
    private void TryPurchase1() {
        // 보유골드+구매금액이 999,999,999를 넘는지 확인
        if (!CheckMaxPurchaseGoldGain(PRODUCT_REWARD_GOLD1)) {
            return;
        }

        // 보유티켓+구매수량이 99를 넘는지 확인
        if (!CheckMaxTicketGain(PRODUCT_REWARD_TICKET1)) {
            return;
        }

        // The caps are checked before the store is contacted, so a refused bundle only shows the
        // limit popup; a false here means the store is not initialized, and the
        // BillingPageNotReady text is appended to the failure popup.
        if (!RequestPurchase1()) { 
            OnPurchaseFailed(NetMessageList.Get(eNET_MESSAGE_TYPE.BillingPageNotReady));
        }
    }

    /// <summary>
    /// Same steps as TryPurchase1 with bundle 2: 400,000 gold and 20 tickets.
    /// </summary>
    private void TryPurchase2() {
        // 보유골드+구매금액이 999,999,999를 넘는지 확인
        if (!CheckMaxPurchaseGoldGain(PRODUCT_REWARD_GOLD2)) {
            return;
        }

        // 보유티켓+구매수량이 99를 넘는지 확인
        if (!CheckMaxTicketGain(PRODUCT_REWARD_TICKET2)) {
            return;
        }

        if (!RequestPurchase2()) {
            OnPurchaseFailed(NetMessageList.Get(eNET_MESSAGE_TYPE.BillingPageNotReady));
        }
    }

    private void TryPurchase3() {
        // 보유골드+구매금액이 999,999,999를 넘는지 확인
        if (!CheckMaxPurchaseGoldGain(PRODUCT_REWARD_GOLD3)) {
            return;
        }

        // 보유티켓+구매수량이 99를 넘는지 확인
        if (!CheckMaxTicketGain(PRODUCT_REWARD_TICKET3)) {
            return;
        }

        if (!RequestPurchase3()) {
            OnPurchaseFailed(NetMessageList.Get(eNET_MESSAGE_TYPE.BillingPageNotReady));
        }
    }

    /// <summary>
    /// 구매 실행
    /// </summary>
    /// <returns></returns>
    public bool RequestPurchase1() {
        // True only means the request went to the store; the result arrives later through
        // ProcessPurchase or OnPurchaseFailed.
        if (m_isInit) { 
            m_StoreController.InitiatePurchase(PRODUCT_NAME_PURCHASE1);
            return true;
		}
        return false;
    }

    public bool RequestPurchase2() {
        if (m_isInit) {
            m_StoreController.InitiatePurchase(PRODUCT_NAME_PURCHASE2);
            return true;
        }
        return false;
    }

    public bool RequestPurchase3() {
        if (m_isInit) {
            m_StoreController.InitiatePurchase(PRODUCT_NAME_PURCHASE3);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 구매 초기화 성공
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="extensions"></param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        // Keeps the controller for InitiatePurchase; the extension provider is not stored.
        m_StoreController = controller;
        m_isInit = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        m_isInit = false;
    }

    /// <summary>
    /// 구매 성공
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        // A product id matching none of the three grants nothing, yet the completion callback
        // still runs and Complete is returned, which tells Unity IAP the transaction is finished
        // and need not be delivered again.
        if (string.Equals(e.purchasedProduct.definition.id, PRODUCT_NAME_PURCHASE1)) {
            AddGoldByPurchase(PRODUCT_REWARD_GOLD1, PRODUCT_REWARD_TICKET1);
        }
        else if (string.Equals(e.purchasedProduct.definition.id, PRODUCT_NAME_PURCHASE2)) {
            AddGoldByPurchase(PRODUCT_REWARD_GOLD2, PRODUCT_REWARD_TICKET2);
        }
        else if (string.Equals(e.purchasedProduct.definition.id, PRODUCT_NAME_PURCHASE3)) {
            AddGoldByPurchase(PRODUCT_REWARD_GOLD3, PRODUCT_REWARD_TICKET3);
        }

        if (m_actionComplete != null) {
            m_actionComplete();
        }
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 구매 실패
    /// </summary>
    /// <param name="i"></param>
    /// <param name="p"></param>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
        // Only the failure reason's enum name reaches the popup, appended under the billing
        // failure text.
        OnPurchaseFailed(p.ToString());
    }

    /// <summary>
    /// 보상 할당 후 팝업 출력
    /// </summary>
    /// <param name="GoldAdd"></param>
    /// <param name="TicketAdd"></param>
    private void AddGoldByPurchase(int GoldAdd, int TicketAdd) {
        // Both amounts are added before a single save, and the lobby display is refreshed after
        // saving.
        cXMLUtil.AddAccountGold(GoldAdd);
        cXMLUtil.AddAccountTicket(TicketAdd);

        XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);

        UIManager.GetLobbyUI().UpdateAccountInfo();

        // 보상 지급
        string sMsg = NetMessageList.Get(eNET_MESSAGE_TYPE.CashBuySuccess);
        // Only the gold amount is formatted into the message, so for bundle 1 a {0} placeholder
        // becomes 90000; the ticket count is not passed.
        sMsg = string.Format(sMsg, GoldAdd);

        // The popup is placed under the lobby anchor, and its OK handler releases it.
        SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
        SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, sMsg, true);
        SimplePopup.s_Instance._CallbackOneBtnHandler = delegate () {
            SimplePopup.ReleaseInstance();
        };
    }

    /// <summary>
    /// 구매 실패 팝업
    /// </summary>
    /// <param name="Msg"></param>
    private void OnPurchaseFailed(string Msg) {
        // With Msg "UserCancelled" the text becomes the billing failure message, a blank line,
        // then UserCancelled; an empty or null Msg leaves the base message alone.
        string sMsg = NetMessageList.Get(eNET_MESSAGE_TYPE.BillingFailed);

        // Error Msg가 있으면 추가
        if (!string.IsNullOrEmpty(Msg)) {
            sMsg = sMsg + "\n\n" + Msg;
        }

        SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
        SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, sMsg, true);
        SimplePopup.s_Instance._CallbackOneBtnHandler = delegate () {
            SimplePopup.ReleaseInstance();
        };
    }

    /// <summary>
    /// 구매 골드 가능 여부 체크
    /// </summary>
    /// <param name="PurchaseGold"></param>
    /// <returns></returns>
    public bool CheckMaxPurchaseGoldGain(int PurchaseGold) {
        // Example: with 999,500,000 gold, bundle 3 gives 999,500,000 + 900,000 = 1,000,400,000,
        // above 999,999,999, so the limit popup shows and false is returned.
        AccountDataEntity accountData = cXMLUtil.GetAccountData();

        // 구매 실패 사유 알려주기
        if (accountData._Gold + PurchaseGold > 999999999) { 
            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.MaxCountReached), true);
            SimplePopup.s_Instance._CallbackOneBtnHandler = delegate () {
                SimplePopup.ReleaseInstance();
            };
            return false;
        }

        return true;
    }

    /// <summary>
    /// 구매 티켓 가능 여부 체크
    /// </summary>
    /// <param name="PurchaseTicket"></param>
    /// <returns></returns>
    private bool CheckMaxTicketGain(int PurchaseTicket) {
        // Example: holding 70 tickets, bundle 3 adds 40 for 110, over 99, so it is refused;
        // holding 59 it reaches exactly 99 and passes.
        AccountDataEntity accountData = cXMLUtil.GetAccountData();
        
        // 구매 실패 사유 알려주기
        if (accountData._Tickets + PurchaseTicket > 99) {
            SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
            SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK, NetMessageList.Get(eNET_MESSAGE_TYPE.MaxCountReached), true);
            SimplePopup.s_Instance._CallbackOneBtnHandler = delegate () {
                SimplePopup.ReleaseInstance();
            };
            return false;
        }

        return true;
    }

}
