/*
 * Builds a popup that lists promoted apps in a fixed set of item slots and pays ticket rewards for
 * them. Initialize loads the prefab, caches every slot named contents0, contents1 and so on in
 * index order, routes the close and item buttons through LobbyUIInteraction, and creates a
 * CrossShockModule whose callbacks fill the slots, set icons and pay rewards. SetShow asks the
 * module for the list and a reward check. The module's list index and the slot index stay in step
 * throughout. Outside Korean, finding the main-screen entry button hides it and ends setup early,
 * so no dialog or module is created.
 */
using UnityEngine;
using System.Collections.Generic;

public class ADAppListDlg : BaseDialog
{
    #region HiddenInEditor
    private const string AD_APP_DLG_PREFAB = "NGUIRes/Prefab/PopUp_CrossShock";
    private const string BTN_CLOSE = "btnGuideclose";
    /// <summary>
    /// Slot names are this prefix plus a zero-based number; OnADAppItemClick strips the prefix
    /// again to recover the slot index.
    /// </summary>
    private const string AD_APP_ITEM_FORMAT = "contents";
    private const string LB_AD_APP_NAME = "Label_title";
    private const string LB_AD_APP_TICKET = "Label_ticketcount";
    private const string LB_AD_APP_DESC = "txt_info";
    private const string ICON_REDERER = "IconRedner";
    private const string MAIN_SCR_AD_APP_BUTTON = "btn_freeticket";
    #endregion

    /// <summary>
    /// Cached references for one slot; _AppKey is filled on each refresh and passed to the module
    /// when the slot is clicked.
    /// </summary>
    public class ADAppUIData
    {
        public string _AppKey;
        public Transform _Root;
        public UILabel _lbAppName;
        public UILabel _lbTicketReward;
        public UILabel _lbDesc;
        public Renderer _IconRenderer;

        public ADAppUIData()
        {
            _AppKey = null;
            _Root = null;
            _lbAppName = null;
            _lbTicketReward = null;
            _lbDesc = null;
            _IconRenderer = null;
        }
    }

    private CrossShockModule _Module; 

    private Transform _Root;
    /// <summary>
    /// Slot i shows entry i of the module's list.
    /// </summary>
    private List<ADAppUIData> _vecAppData = new List<ADAppUIData>();
    /// <summary>
    /// Starts true so that the SetHide at the end of Initialize is not skipped; both visibility
    /// methods return early when already in the requested state.
    /// </summary>
    public bool _IsShow = true;

    #region Visibility
    public override void SetShow()
    {
        if (_IsShow)
            return;

        _Root.gameObject.SetActive(true);
        // Shown before the requests, so a reward that arrives at once can close it again.
        _IsShow = true;

        // _Module stays null when Initialize stopped early.
        if (null != _Module)
        {
            _Module.GetADAppList();
            _Module.RewardCheck(1);
        }
    }

    public override void SetHide()
    {
        if (!_IsShow)
            return;

        _Root.gameObject.SetActive(false);
        _IsShow = false;
    }
    #endregion

    #region pulbic Function
    public void Initialize(Transform UIAnchor)
    {
        // If the entry button is not found under UIAnchor, setup carries on and the dialog is
        // built anyway.
        if (cXMLUtil.GetGameOption()._eLang != eLanguage.Kor)
        {
            Transform Node = cUtility.FindObjectByName(UIAnchor, MAIN_SCR_AD_APP_BUTTON);
            if (null != Node)
            {
                Node.gameObject.SetActive(false);
                return;
            }
        }

        GameObject Obj = GameObject.Instantiate(Resources.Load(AD_APP_DLG_PREFAB)) as GameObject;
        _Root = Obj.transform;
        _Root.parent = UIAnchor;
        _Root.localPosition = Vector3.zero;
        _Root.localScale = Vector3.one;

        // Slots must be cached before SetUIButtonEvent, which attaches click handlers only to
        // slots already in _vecAppData.
        PrecacheUIData();
        SetUIButtonEvent();

        _Module = CrossShockModule.CreateObject();
        SetCrossShockCallBacks();

        SetHide();
    }
    #endregion

    #region private
    /// <summary>
    /// Probes names in order and stops at the first missing one: with contents0 to contents2
    /// present, three slots are cached and the loop ends on contents3.
    /// </summary>
    private void PrecacheUIData()
    {
        Transform Node;
        int iIndex = 0;

        do
        {
            string strIndex = AD_APP_ITEM_FORMAT + iIndex.ToString();
            Node =  cUtility.FindObjectByName(_Root, strIndex);
            if (null != Node)
                PreCacheAppUI(Node);
            ++iIndex;
        } while (null != Node);
    }

    /// <summary>
    /// Each slot starts hidden until RefreshADAppItems gives it an app.
    /// </summary>
    private void PreCacheAppUI(Transform Content)
    {
        ADAppUIData UI = new ADAppUIData();
        UI._Root = Content;
        UI._lbAppName = cNGUIUtil.FindAndGetUILabelComponent(Content, LB_AD_APP_NAME);
        UI._lbTicketReward = cNGUIUtil.FindAndGetUILabelComponent(Content, LB_AD_APP_TICKET);
        UI._lbDesc = cNGUIUtil.FindAndGetUILabelComponent(Content, LB_AD_APP_DESC);
        UI._IconRenderer = cUtility.FindObjectByName(Content, ICON_REDERER).GetComponent<Renderer>();
        UI._Root.gameObject.SetActive(false);
        _vecAppData.Add(UI);
    }

    private void SetUIButtonEvent()
    {
        LobbyUIInteraction Interaction = LobbyUIInteraction.GetInteraction();
        Transform Node;
        UIButtonMessage Btn;

        // Close
        Node = cUtility.FindObjectByName(_Root, BTN_CLOSE);
        Btn = Node.gameObject.AddComponent<UIButtonMessage>();
        Btn.target = Interaction.gameObject;
        Btn.functionName = "OnADAppCloseClick";

        // Assigning replaces any earlier handler on the shared interaction object.
        Interaction.CallADAppCloseClick = () =>
        {
            SetHide();
        };

        // AppContent
        foreach (ADAppUIData Data in _vecAppData)
        {
            Btn = Data._Root.gameObject.AddComponent<UIButtonMessage>();
            Btn.target = Interaction.gameObject;
            Btn.functionName = "OnADAppContentsClick";

            // The same delegate is reassigned for every slot, so all slots share one handler,
            // which tells them apart by the clicked object's name.
            Interaction.CallADAppContentsClick = (GameObject EventObj) =>
            {
                OnADAppItemClick(EventObj);
            };
        }
    }

    private void SetCrossShockCallBacks()
    {
        _Module.OnADItemReward = (int TicketAddCount) =>
            {
                TryAddTicketAdd(TicketAddCount);
            };

        _Module.OnADAppListRefresh = () =>
            {
                RefreshADAppItems();
            };

        _Module.CallTextureLoaded = (int Index) =>
            {
                SetTexture(Index);
            };
    }

    /// <summary>
    /// Pairs list entries with slots by position. With 5 slots and 3 apps, slots 0 to 2 are filled
    /// and shown and slots 3 and 4 are hidden; with 7 apps, the loop breaks after slot 4.
    /// </summary>
    private void RefreshADAppItems()
    {
        int iIndex = 0;
        ADAppUIData UI;
        foreach (CrossShockModule.ADAppItem Item in _Module._vecADAppList)
        {
            UI = _vecAppData[iIndex];

            // An icon whose texture is not loaded yet stays hidden until CallTextureLoaded enables
            // it through SetTexture.
            if (null == Item._Texture)
                UI._IconRenderer.enabled = false;
            else
            {
                UI._IconRenderer.material.mainTexture = Item._Texture;
                UI._IconRenderer.enabled = true;
            }

            UI._AppKey = Item._AppKey;
            UI._lbAppName.text = Item._Name;
            UI._lbDesc.text = Item._Introduce;
            UI._lbTicketReward.text = Item._RewardCnt.ToString();
            UI._Root.gameObject.SetActive(true);

            ++iIndex;
            if (_vecAppData.Count <= iIndex)
                break;
        }

        for (int iAlpha = iIndex; _vecAppData.Count > iAlpha; ++iAlpha)
        {
            _vecAppData[iAlpha]._Root.gameObject.SetActive(false);
        }
    }

    private void OnADAppItemClick(GameObject EventObj)
    {
        // For example, "contents2" becomes "2", which selects slot 2 and sends its app key to the
        // module.
        string Name = EventObj.name.Replace(AD_APP_ITEM_FORMAT, string.Empty);
        int iIndex = int.Parse(Name);
        if (0 > iIndex || _vecAppData.Count <= iIndex)
            return;

        _Module.OnClick(_vecAppData[iIndex]._AppKey);
    }

    /// <summary>
    /// Hides the dialog, adds the tickets to the account, saves it, then shows a fresh OK popup
    /// under the lobby anchor that releases itself when confirmed.
    /// </summary>
    private void TryAddTicketAdd(int TicketAddCount)
    {
        SetHide();

        cXMLUtil.AddAccountTicket(TicketAddCount);

        XMLLoadManager.s_Instance._GameSaveData.SaveAccount(XMLLoadManager.VERSION_STR);

        SimplePopup.ReCreateInstance(UIManager.GetLobbyUI()._UIAnchorRootNode);
        SimplePopup.s_Instance.Setup(ePOPUP_TYPE.OK,
         NetMessageList.Get(eNET_MESSAGE_TYPE.ContentsGiveComplete), true);

        SimplePopup.s_Instance._CallbackOneBtnHandler = () =>
        {
            SimplePopup.ReleaseInstance();
        };
    }

    /// <summary>
    /// Index is a position in the module's list; entries beyond the cached slots are ignored.
    /// </summary>
    private void SetTexture(int Index)
    {
        if (_vecAppData.Count <= Index)
            return;

        Renderer Rend = _vecAppData[Index]._IconRenderer;
        Rend.enabled = true;
        Rend.material.mainTexture = _Module._vecADAppList[Index]._Texture;
    }
    #endregion
}
