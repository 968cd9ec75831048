/*
 * Builds the guide popup under the lobby anchor and shows its pages one at a time. Initialize
 * collects pages named Page0, Page1 and so on, routes the close, previous and next buttons through
 * LobbyUIInteraction, opens the first page and fills labels with localized guide strings.
 * SetPageNum is the only place that changes the visible page, the page counter and the arrow
 * buttons. It relies on the pages, the label and both arrow buttons already being cached. Arrow
 * clicks move from _CurrentPage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LobbyGuideScr : BaseLobbyScr
{
    #region HiddenInEditor
    private const string GUIDE_PREFAB_PATH = "NGUIRes/Prefab/PopUp_Guide";

    private const string PAGE_COUNT_FORMAT = "Page{0}";
    /// <summary>
    /// Shows the one-based page and the total, for example "2/5" for index 1 of five pages.
    /// </summary>
    private const string PAGE_LABEL_STR_FORMAT = "{0}/{1}";

    private const string BTN_CLOSE = "btnGuideclose";
    private const string BTN_LEFT = "btnGuideLeft";
    private const string BTN_RIGHT = "btnGuideRight";
    private const string LB_PAGE = "lbGuidePage";
    #endregion

    private Transform _Root;

    private UILabel _lbPageInfo;
    private Transform _btnPrev;
    private Transform _btnNext;

    private List<Transform> _vecPageList = new List<Transform>();
    /// <summary>
    /// -1 means no page has been shown yet, so SetPageNum has nothing to hide.
    /// </summary>
    private int _CurrentPage = -1;

    public override void Initialize()
    {
        GameObject Obj = GameObject.Instantiate(Resources.Load(GUIDE_PREFAB_PATH)) as GameObject;
        _Root = Obj.transform;
        _Root.parent = UIManager.GetLobbyUI()._UIAnchorRootNode;
        _Root.localPosition = Vector3.zero;
        _Root.localScale = Vector3.one;

        PreCachePage();
        SetButtonEvents();

        // Runs after the pages and buttons are cached because it uses both; with no pages it
        // returns and nothing is shown.
        SetPageNum(0);
        InitLocalizedUITexts();

        SetHide();
    }

    public override void OnUpdate()
    {
        
    }

    public override void Release()
    {
        
    }

    /// <summary>
    /// Only toggles the root; the current page is kept between showings.
    /// </summary>
    public override void SetShow()
    {
        _Root.gameObject.SetActive(true);
    }

    public override void SetHide()
    {
        _Root.gameObject.SetActive(false);
    }

    public override void OnBackPressed()
    {
        
    }

    public override void UpdateAccountInfo()
    {
        
    }

    /// <summary>
    /// Probes Page0, Page1 and so on until a name is missing; each page found is hidden so that
    /// only SetPageNum reveals one.
    /// </summary>
    private void PreCachePage()
    {
        _lbPageInfo = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_PAGE);

        int iTagetNodeIndex = 0;
        string TagetNodeName;
        Transform TargetNode;
        do
        {
            TagetNodeName = string.Format(PAGE_COUNT_FORMAT, iTagetNodeIndex);
            TargetNode = cUtility.FindObjectByName(_Root, TagetNodeName);
            if (null != TargetNode)
            {
                _vecPageList.Add(TargetNode);
                TargetNode.gameObject.SetActive(false);
            }
            ++iTagetNodeIndex;

        } while (null != TargetNode);
    }

    private void SetButtonEvents()
    {
        LobbyUIInteraction Interaction = LobbyUIInteraction.GetInteraction();
        Transform Node;
        UIButtonMessage Btn;

        // Close
        Node = cUtility.FindObjectByName(_Root, BTN_CLOSE);
        Btn = Node.gameObject.AddComponent<UIButtonMessage>();
        Btn.target = Interaction.gameObject;
        Btn.functionName = "OnGuideCloseClick";

        Interaction.CallGuideCloseClick = ()=>
        {
            SetHide();
        };

        // Prev
        _btnPrev = cUtility.FindObjectByName(_Root, BTN_LEFT);
        Btn = _btnPrev.gameObject.AddComponent<UIButtonMessage>();
        Btn.target = Interaction.gameObject;
        Btn.functionName = "OnGuidePrevPageClick";

        // Both arrow handlers read _CurrentPage at click time; a step past either end is rejected
        // by SetPageNum.
        Interaction.CallGuidePrevPageClick = () =>
        {
            SetPageNum(_CurrentPage - 1);
        };

        // Next
        _btnNext = cUtility.FindObjectByName(_Root, BTN_RIGHT);
        Btn = _btnNext.gameObject.AddComponent<UIButtonMessage>();
        Btn.target = Interaction.gameObject;
        Btn.functionName = "OnGuideNextPageClick";

        Interaction.CallGuideNextPageClick = () =>
        {
            SetPageNum(_CurrentPage + 1);
        };
    }

    /// <summary>
    /// Ignores out-of-range pages, hides the old page, shows the new one and updates the counter.
    /// With three pages, page 2 gives "3/3" with the previous arrow shown and the next arrow
    /// hidden; page 0 hides the previous arrow.
    /// </summary>
    private void SetPageNum(int Page)
    {
        if ( 0 > Page || _vecPageList.Count <= Page)
            return;

        if (_CurrentPage != -1)
            _vecPageList[_CurrentPage].gameObject.SetActive(false);
        
        _CurrentPage = Page;
        _lbPageInfo.text = string.Format(PAGE_LABEL_STR_FORMAT, _CurrentPage + 1, _vecPageList.Count);

        _vecPageList[_CurrentPage].gameObject.SetActive(true);

        if (0 >= _CurrentPage)
            _btnPrev.gameObject.SetActive(false);
        else if(!_btnPrev.gameObject.activeInHierarchy)
            _btnPrev.gameObject.SetActive(true);

        if (_vecPageList.Count - 1 <= _CurrentPage)
            _btnNext.gameObject.SetActive(false);
        else if (!_btnNext.gameObject.activeInHierarchy)
            _btnNext.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each entry names a target node and, optionally, a child label; an empty label name means the
    /// label is on the node itself. The text is picked from three language variants and passed
    /// through CheckNewLineCodeBuild.
    /// </summary>
    private void InitLocalizedUITexts()
    {
        XMLUI_GuideStringDataDataSetEntity[] vecEntities = XMLLoadManager.s_Instance._GuideUIString.GetArray();

        string Str;
        Transform Node;
        UILabel lbUse;
        foreach (XMLUI_GuideStringDataDataSetEntity Entity in vecEntities)
        {
            Node = cUtility.FindObjectByName(_Root, Entity.Str_TagetNode_Name);
            if (cUtility.IsEmptyXMLString(Entity.Str_Label_Name))
                lbUse = Node.GetComponent<UILabel>();
            else
                lbUse = cNGUIUtil.FindAndGetUILabelComponent(Node, Entity.Str_Label_Name);

            Str = cUtility.GetLocalizedString(Entity.Str_TextE, Entity.Str_TextK, Entity.Str_TextC);

            lbUse.text = cUtility.CheckNewLineCodeBuild(Str);
        }
    }
}
