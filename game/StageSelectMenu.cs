/*
 * Drives the stage-select panel under the StageSelect node. For the current episode and
 * difficulty, it clones a hidden template button into a grid once for each stage that has data,
 * dims stages that cannot be played yet, and shows the name and description of the selected stage.
 * Every selection goes through OnSelectStage, which rebuilds the grid only when the episode or
 * difficulty changes. Initialize restores the account's last selection with the toggle forced on.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelectMenu : BaseDialog
{
    #region HiddenInEditor
    private const string STAGE_SELECT_NODE = "StageSelect";

    private const string LB_STAGE_DESC_NODE = "Txt_Info";
    private const string LB_STAGE_TITLE_NODE = "Txt_Title";

    private const string GRID_NODE_NAME = "StageGrid";
    /// <summary>
    /// Cloned buttons are named with this prefix plus the stage number, and OnStageSelect strips it
    /// to get that number back.
    /// </summary>
    private const string GRID_ITEM_NODE_NAME = "Stage_";
    private const string STR_BG = "Background";
    private const string ITEM_NUMBER_NAME = "Label";

    /// <summary>
    /// Applied to both the background and the number label of a locked stage.
    /// </summary>
    private static Color BTN_DISABLE_COLOR = new Color(0.4f, 0.4f, 0.4f);
    #endregion

    private Transform _Root;

    /// <summary>
    /// Static, so it is shared by all instances; it is the origin for placing items and for
    /// scrolling the grid.
    /// </summary>
    private static Vector3 GRID_START_POS;
    private GameObject _CachedStageItem;
    private UIGrid _StageListGrid;
    private UILabel _lbStageName;
    private UILabel _lbStageDesc;

    /// <summary>
    /// Keyed by stage number, starting at 1.
    /// </summary>
    private Dictionary<int, StageInfoData> _mapStage = new Dictionary<int, StageInfoData>();

    public int _CurrSelectEpisode;
    public int _CurrSelectStage;
    public int _CurrDifficulty;

    public bool _IsActive = true;

    #region Structure
    public class StageInfoData
    {
        public XMLStageListDataSetEntity Stage;
        public UIToggle tglBtn;
        public UILabel lbImgFont;
        public UISprite sprBack;

        public StageInfoData()
        {
            Stage = null;
            tglBtn = null;
            lbImgFont = null;
            sprBack = null;
        }
    }
    #endregion

    public void Initialize(Transform Root)
    {
        _Root = cUtility.FindObjectByName(Root, STAGE_SELECT_NODE);

        _lbStageName = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_STAGE_TITLE_NODE);
        _lbStageDesc = cNGUIUtil.FindAndGetUILabelComponent(_Root, LB_STAGE_DESC_NODE);
        _lbStageDesc.text = string.Empty;

        PreCacheGridNode();

        // Setting -1 before OnSelectStage makes it rebuild the grid for any saved episode or
        // difficulty other than -1.
        _CurrSelectEpisode = -1;
        _CurrSelectStage = -1;
        _CurrDifficulty = -1;

        AccountDataEntity Account = cXMLUtil.GetAccountData();
        // Forcing the toggle makes the restored stage's button appear selected.
        OnSelectStage(Account._LastSelectDifficulty, Account._LastSelectEpisode, Account._LastSelectStage, true);

        SetHide();
    }

    #region Visibility
    public override void SetShow()
    {
        if (_IsActive)
            return;

        _IsActive = true;
        _Root.gameObject.SetActive(_IsActive); 
    }

    public override void SetHide()
    {
        if (!_IsActive)
            return;

        _IsActive = false;
        _Root.gameObject.SetActive(_IsActive); 
    }
    #endregion

    #region Events
    /// <summary>
    /// For example, "Stage_3" selects stage 3 of the current difficulty and episode; numbers of 0
    /// or less are ignored.
    /// </summary>
    public void OnStageSelect(string EventName)
    {
        string Index = EventName.Substring(GRID_ITEM_NODE_NAME.Length);
        int iStage = int.Parse(Index);
        if (0 >= iStage)
            return;
        OnSelectStage(_CurrDifficulty, _CurrSelectEpisode, iStage);
    }
    #endregion

    #region PrivateFunction
    /// <summary>
    /// The template is hidden and used only as the source for clones.
    /// </summary>
    private void PreCacheGridNode()
    {
        _StageListGrid = cUtility.FindObjectByName(_Root, GRID_NODE_NAME).GetComponent<UIGrid>();

        GRID_START_POS = _StageListGrid.transform.localPosition;

        _CachedStageItem = cUtility.FindObjectByName(_StageListGrid.transform, GRID_ITEM_NODE_NAME).gameObject;
        _CachedStageItem.SetActive(false);
    }

    private void GenerateStageListInfo(eSTAGE_DIFFICULTY Difficulty, int Episode)
    {
        // Buttons cloned for an earlier episode are destroyed before the map is cleared.
        foreach (StageInfoData OldStage in _mapStage.Values)
            GameObject.Destroy(OldStage.tglBtn.gameObject);
        _mapStage.Clear();
        // Set before the loop because IsChallangeAbleStage inside it reads these fields.
        _CurrSelectEpisode = Episode;
        _CurrDifficulty = (int)Difficulty;

        int iStage = 1;
        StageInfoData StageUIData;
        List<XMLStageListDataSetEntity> vecOut;
        do
        {
            // Queries stages 1, 2 and so on until one has no data. With three stages, Stage_1 to
            // Stage_3 are cloned, and the query for stage 4 ends the loop.
            cXMLUtil.GetXMLStageData(Episode, iStage, (int)Difficulty, out vecOut);
            if (null != vecOut)
            {
                StageUIData = CloneStageItemUIData(iStage - 1);
                StageUIData.Stage = vecOut[0];
                StageUIData.lbImgFont.text = StageUIData.Stage.i_StageNum.ToString();

                if (!cXMLUtil.IsChallangeAbleStage(_CurrDifficulty, _CurrSelectEpisode, iStage))
                {
                    StageUIData.sprBack.color = BTN_DISABLE_COLOR;
                    StageUIData.lbImgFont.color = BTN_DISABLE_COLOR;
                }
                // AddList
                _mapStage.Add(iStage, StageUIData);
            }
            ++iStage;
        } while (null != vecOut);

        _CurrSelectEpisode = Episode;
        _CurrDifficulty = (int)Difficulty;

        AccountDataEntity Account = cXMLUtil.GetAccountData();
        Vector3 GridPos = GRID_START_POS;
        // Shifts the grid left by one cell per stage before the account's last selected stage, so
        // that stage sits at the start position; stage 4 shifts it by 3 cells.
        GridPos.x -= (_StageListGrid.cellWidth * (Account._LastSelectStage - 1));
        _StageListGrid.transform.localPosition = GridPos;
    }

    /// <summary>
    /// Index is zero-based: the name uses Index + 1 to match the stage number, and x is the start
    /// plus cellWidth × Index.
    /// </summary>
    private StageInfoData CloneStageItemUIData(int Index)
    {
        GameObject Item = GameObject.Instantiate(_CachedStageItem);
        Item.SetActive(true);

        StageInfoData StageItem = new StageInfoData();
        StageItem.lbImgFont = cNGUIUtil.FindAndGetUILabelComponent(Item.transform, ITEM_NUMBER_NAME);
        StageItem.tglBtn = Item.GetComponent<UIToggle>();
        StageItem.sprBack = cNGUIUtil.FindAndGetUISpriteComponent(StageItem.tglBtn.transform, STR_BG);

        Item.name = GRID_ITEM_NODE_NAME + (Index + 1).ToString();
        Item.transform.parent = _StageListGrid.transform;
        Item.transform.localScale = Vector3.one;

        Vector3 ItemPos = GRID_START_POS;
        ItemPos.x += (_StageListGrid.cellWidth * Index);
        Item.transform.localPosition = ItemPos;

        return StageItem;
    }

    /// <summary>
    /// Stages without data are ignored. For a locked stage, the toggle goes back to the stage that
    /// stays selected, and the texts stay unchanged. Otherwise the name, description and
    /// _CurrSelectStage are updated.
    /// </summary>
    private void OnSelectStage(int Difficulty, int Episode, int Stage, bool bForceChangeTglBtn = false)
    {
        if (_CurrSelectEpisode != Episode || _CurrDifficulty != Difficulty)
            GenerateStageListInfo((eSTAGE_DIFFICULTY)Difficulty, Episode);

        List<XMLStageListDataSetEntity> vecOut;
        cXMLUtil.GetXMLStageData(Episode, Stage, Difficulty, out vecOut);
        if (null == vecOut)
            return;

        if (!cXMLUtil.IsChallangeAbleStage(_CurrDifficulty, _CurrSelectEpisode, Stage))
        {
            StageInfoData StageUIData;
            if(_mapStage.TryGetValue(_CurrSelectStage, out StageUIData) )
                StageUIData.tglBtn.value = true;
            return;
        }

        XMLStageListDataSetEntity Enity = vecOut[0];
        _lbStageName.text = cUtility.GetLocalizedString(Enity.Str_StageNameE, Enity.Str_StageNameK, Enity.Str_StageNameC);

        string Desc = cUtility.GetLocalizedString(Enity.Str_DescE, Enity.Str_DescK, Enity.Str_DescC);
        _lbStageDesc.text = cUtility.CheckNewLineCodeBuild(Desc);

        _CurrSelectStage = Stage;

        StageInfoData StageUIData2;
        if (bForceChangeTglBtn && _mapStage.TryGetValue(Stage, out StageUIData2))
            StageUIData2.tglBtn.value = true;
    }
    #endregion
}
