/*
 * Shows one shared message popup built from a prefab, with one or two buttons and an optional
 * modal area. CreateInstance builds it under a UI anchor, stores it in the static s_Instance and
 * wires the prefab's buttons to this component's click methods. Setup then sets the text and picks
 * the buttons for a popup type, and the caller assigns the callback for each visible button.
 * ReleaseInstance or ReCreateInstance destroys the popup, and OnDestroy clears the static. Button
 * captions come from a shared string set that is loaded once and kept across instances.
 */
using UnityEngine;

public class SimplePopup : MonoBehaviour {
    // 정적변수
    public static SimplePopup s_Instance = null;
    public static PopupMessageStrings s_PopupStringDatas;

    private const string POPUP_PREFAB_PATH = "NGUIRes/00_SimplePopup";
    private const string LABEL_TEXT_MESSAGE = "TextMessage";
    private const string BTN_LABEL_OBJ = "Label";

    private const string BTN_ONE = "OneButton";
    private const string BTN_TWO_OF1 = "IButton_1";
    private const string BTN_TWO_OF2 = "IButton_2";

    private const string MODAL_TOUCH_AREA = "ModalArea";

    // 버튼 함수명 지정
    private const string FUNCNAME_ONEBTN    = "OnBtnClickOneBtn";
    private const string FUNCNAME_TWOBTN1   = "OnBtnClickTwoBtnOf1";
    private const string FUNCNAME_TWOBTN2   = "OnBtnClickTwoBtnOf2";


    // 외부에서 세팅할 함수
    // 버튼이 하나일경우, NGUI에 따로 Trigger를 설정해줄필요없이
    // 버튼의 이벤트/버튼메세지에 콜백받을 Script Component부착후 함수호출됨
    public delegate void    CallbackBtnDelegate();
    /// <summary>
    /// Each handler is invoked by its click method without a null check, so a caller must assign
    /// the handler for every button its popup type shows.
    /// </summary>
    public CallbackBtnDelegate      _CallbackOneBtnHandler;
    public CallbackBtnDelegate      _CallbackTowBtnOf1Handler;
    public CallbackBtnDelegate      _CallbackTowBtnOf2Handler;


    // Obj Reference
    public UILabel      _MessageLabel;
    public Transform    _BtnOneTrans;
    public UILabel      _BtnOneLabel;
    public Transform    _BtnTwoOf1Trans;
    public UILabel      _BtnTwoOf1Label;
    public Transform    _BtnTwoOf2Trans;
    public UILabel      _BtnTwoOf2Label;
    public Transform    _ModalAreaObject;


    public bool         _IsModal;


    /// <summary>
    /// Leaves an existing popup untouched, so callers that need a fresh one use ReCreateInstance.
    /// </summary>
    public static void CreateInstance(Transform UIRootAnchorTrans)
    {
        if(null == SimplePopup.s_Instance)
        {
            GameObject newPopup = Instantiate(Resources.Load(POPUP_PREFAB_PATH)) as GameObject;
            // The component is added at runtime, so the references below are filled by code rather
            // than from the prefab.
            SimplePopup.s_Instance = newPopup.AddComponent<SimplePopup>();

            // Transform Backup
            Vector3 BackupScale = newPopup.transform.localScale;
            // Reparenting keeps world position and scale, so the prefab's local values are saved
            // here and restored once the popup is under the anchor.
            Vector3 BackupPosition = newPopup.transform.localPosition;

            // Reset Transform
            newPopup.transform.parent = UIRootAnchorTrans;
            newPopup.transform.localScale = BackupScale;
            newPopup.transform.localPosition = BackupPosition;

            // All Attach
            SimplePopup.s_Instance._MessageLabel = newPopup.transform.FindAndGetUILabelComponent(LABEL_TEXT_MESSAGE);
            
            // 버튼 하나일때
            SimplePopup.s_Instance._BtnOneTrans = newPopup.transform.FindObjectByName(BTN_ONE);
            // Each button's UIButtonMessage is pointed at the popup object with this class's
            // handler name and fires on click; NGUI delivers it through SendMessage, which reaches
            // these private methods.
            SimplePopup.s_Instance.ButtonMessageSetup(  SimplePopup.s_Instance._BtnOneTrans, newPopup, FUNCNAME_ONEBTN );
            SimplePopup.s_Instance._BtnOneLabel = SimplePopup.s_Instance._BtnOneTrans.FindAndGetUILabelComponent(BTN_LABEL_OBJ);


            // 버튼 두개일때 첫번째 버튼$
            SimplePopup.s_Instance._BtnTwoOf1Trans = newPopup.transform.FindObjectByName(BTN_TWO_OF1);
            SimplePopup.s_Instance.ButtonMessageSetup(  SimplePopup.s_Instance._BtnTwoOf1Trans, newPopup, FUNCNAME_TWOBTN1 );
            SimplePopup.s_Instance._BtnTwoOf1Label = SimplePopup.s_Instance._BtnTwoOf1Trans.FindAndGetUILabelComponent(BTN_LABEL_OBJ);

            // 버튼 두개일때 두빈쨰 버튼$
            SimplePopup.s_Instance._BtnTwoOf2Trans = newPopup.transform.FindObjectByName(BTN_TWO_OF2);
            SimplePopup.s_Instance.ButtonMessageSetup(  SimplePopup.s_Instance._BtnTwoOf2Trans, newPopup, FUNCNAME_TWOBTN2 );
            SimplePopup.s_Instance._BtnTwoOf2Label = SimplePopup.s_Instance._BtnTwoOf2Trans.FindAndGetUILabelComponent(BTN_LABEL_OBJ);

            // Modal Touch Area Object
            SimplePopup.s_Instance._ModalAreaObject = newPopup.transform.FindObjectByName(MODAL_TOUCH_AREA);
        }


        // The caption strings are created even when a popup already existed, and they are never
        // reset here.
        if (null == s_PopupStringDatas)
        {
            s_PopupStringDatas = new PopupMessageStrings();
            s_PopupStringDatas.InitMessageStringByLanguageType();
        }
    }


    #region Initialize
    private void ButtonMessageSetup(Transform BtnTarget, GameObject PrefabObj, string FuncName)
    {
        // Each button in the prefab must carry a UIButtonMessage component; otherwise this lookup
        // yields null and the next line throws.
        UIButtonMessage BtnMsg =  BtnTarget.GetComponent<UIButtonMessage>();
        BtnMsg.target = PrefabObj;
        BtnMsg.functionName = FuncName;
        BtnMsg.trigger = UIButtonMessage.Trigger.OnClick; 
    }
    #endregion


    public static void ReCreateInstance(Transform UIRootAnchorTrans)
    {
        // Destroying first makes CreateInstance see no instance and build a fresh one, with no
        // callbacks left from before.
        ReleaseInstance();
        CreateInstance(UIRootAnchorTrans);
    }

    public static void ReleaseInstance()
    {
        if( null != s_Instance )
        {
            // DestroyImmediate removes the old popup from the hierarchy at once instead of at
            // frame end, so it never sits beside a recreated one.
            DestroyImmediate(s_Instance.gameObject);
            s_Instance = null;
        }
    }
    
    
    #region Public Methods
    public void Setup(ePOPUP_TYPE eTy, string Message, bool isModal = true)
    {
        // Message mark
        _MessageLabel.text = Message.CheckNewLineCodeBuild();


        // All buttons are hidden first so only those for the given type show; a type with no case
        // shows no button.
        _BtnOneTrans.gameObject.SetActive(false);
        _BtnTwoOf1Trans.gameObject.SetActive(false);
        _BtnTwoOf2Trans.gameObject.SetActive(false);

        switch(eTy)
        {
        // OK, Cancel and Close all use the single button and its one callback, differing only in
        // caption.
        case ePOPUP_TYPE.OK:
            _BtnOneTrans.gameObject.SetActive(true);
            _BtnOneLabel.text = s_PopupStringDatas._OKText;
            break;
        case ePOPUP_TYPE.Cancel:
            _BtnOneTrans.gameObject.SetActive(true);
            _BtnOneLabel.text = s_PopupStringDatas._CancelText;
            break;
        case ePOPUP_TYPE.Close:
            _BtnOneTrans.gameObject.SetActive(true);
            _BtnOneLabel.text = s_PopupStringDatas._CloseText;
            break;
        // The two-button types put No on the first button; the second shows Yes or Retry.
        case ePOPUP_TYPE.NoYes:
            _BtnTwoOf1Trans.gameObject.SetActive(true);
            _BtnTwoOf2Trans.gameObject.SetActive(true);
            _BtnTwoOf1Label.text = s_PopupStringDatas._NoText;
            _BtnTwoOf2Label.text = s_PopupStringDatas._YesText;
            break;
        case ePOPUP_TYPE.NoRetry:
            _BtnTwoOf1Trans.gameObject.SetActive(true);
            _BtnTwoOf2Trans.gameObject.SetActive(true);
            _BtnTwoOf1Label.text = s_PopupStringDatas._NoText;
            _BtnTwoOf2Label.text = s_PopupStringDatas._RetryText;
            break;
        default:
            break;
        }

        // The modal area object is shown only for modal popups, which is the default.
        _ModalAreaObject.gameObject.SetActive(isModal);
    }
    #endregion
    
    
    #region Monobehaviour Methods
    private void    OnDestroy()
    {
        // Clears the static whenever the popup is destroyed, not only through ReleaseInstance, so
        // CreateInstance builds a new one instead of keeping a destroyed object.
        SimplePopup.s_Instance = null;
    }
    #endregion


    #region Button On Clik Methods
    private void    OnBtnClickOneBtn()
    {
        // Runs when the single button is clicked, for the OK, Cancel and Close types.
        _CallbackOneBtnHandler();
    }

    private void OnBtnClickTwoBtnOf1()
    {
        // First button of the two-button layout, captioned No.
        _CallbackTowBtnOf1Handler();
    }

    private void OnBtnClickTwoBtnOf2()
    {
        // Second button of the two-button layout, captioned Yes or Retry.
        _CallbackTowBtnOf2Handler();
    }
    #endregion
}
