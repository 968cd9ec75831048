/*
 * Drives the play menu lobby screen: it finds the PlayMenu root, caches account labels, and builds
 * a mode menu and a stage menu on that same root. _CurrentShowMenu records which of the two is in
 * front, so back presses and stage picks go to the right place. SetShow always returns to the mode
 * menu, and OnUpdate refreshes the ticket count and refill timer on every call.
 */
using UnityEngine;

public class ModeSelectScr : BaseLobbyScr
{
    private const string PLAY_MENU_ROOT = "PlayMenu";
    private const string LB_GOLD_NAME = "lbGold";
    private const string LB_TICKET_NAME = "lbTicket";
    private const string LB_TICKET_TIMER = "Lb_Timer";
    private const string LB_USER_NAME = "lbUserName";

    GameModeSelectMenu _ModeMenu;
    StageSelectMenu _StageMenu;

    BaseDialog _CurrentShowMenu;

    Transform _UIRoot;

    UILabel _lbGold;
    UILabel _lbTicket;
    UILabel _lbTicketTimer;
    UILabel _lbUserName;

    public override void Initialize()
    {
        // GameObject.Find only finds active objects, so PlayMenu must be active when this runs;
        // SetHide at the end deactivates it afterwards.
        _UIRoot = GameObject.Find(PLAY_MENU_ROOT).transform;

        _lbGold = cNGUIUtil.FindAndGetUILabelComponent(_UIRoot, LB_GOLD_NAME);
        _lbTicket = cNGUIUtil.FindAndGetUILabelComponent(_UIRoot, LB_TICKET_NAME);
        _lbTicketTimer = cNGUIUtil.FindAndGetUILabelComponent(_UIRoot, LB_TICKET_TIMER);
        _lbUserName = cNGUIUtil.FindAndGetUILabelComponent(_UIRoot, LB_USER_NAME);

        _ModeMenu = new GameModeSelectMenu();
        _ModeMenu.Initialize(_UIRoot);

        _StageMenu = new StageSelectMenu();
        _StageMenu.Initialize(_UIRoot);

        UpdateAccountInfo(); ;

        SetHide();
    }

    public override void OnUpdate()
    {
        AccountDataEntity Account = cXMLUtil.GetAccountData();
        _lbTicketTimer.text = cUtility.GetTimeFormatStringBySecCount(UIManager.GetLobbyUI()._TicketAddRemainTime);
        _lbTicket.text = "" + Account._Tickets;
    }

    public override void Release()
    {
        // After Release every menu and root reference is null, so SetShow, OnBackPressed and the
        // other calls that touch them would throw; it has to come last.
        _CurrentShowMenu = null;
        _StageMenu = null;
        _ModeMenu = null;
        _UIRoot = null;
    }

    public override void SetShow()
    {
        _UIRoot.gameObject.SetActive(true);
        _CurrentShowMenu = _ModeMenu;
        _ModeMenu.SetShow();
        _StageMenu.SetHide();
    }

    public override void SetHide()
    {
        _UIRoot.gameObject.SetActive(false);
    }

    public override void OnBackPressed()
    {
        // From the mode menu the press goes up to the lobby UI; from the stage menu it only swaps
        // back to the mode menu.
        if (_CurrentShowMenu == _ModeMenu)
        {
            UIManager.GetLobbyUI().OnBackPressed() ;
        }
        else
        {
            _CurrentShowMenu = _ModeMenu;
            _ModeMenu.SetShow();
            _StageMenu.SetHide();
        }
    }

    public override void UpdateAccountInfo()
    {
        AccountDataEntity Data = cXMLUtil.GetAccountData();

        _lbUserName.text = Data._NickName;

        _lbGold.text = "" + Data._Gold;
        _lbTicket.text = "" + Data._Tickets;
    }

    public void OnStageModeSelected()
    {
        _CurrentShowMenu = _StageMenu;
        _StageMenu.SetShow();
        _ModeMenu.SetHide();
    }

    public void OnStageSelect(string EventName)
    {
        // Stage picks arriving while the mode menu is in front are ignored.
        if (_CurrentShowMenu != _StageMenu) { return; }
        _StageMenu.OnStageSelect(EventName);
    }


    public void GetCurrentSelectStageInfo(out int Episode, out int Stage,out int Difficulty)
    {
        Difficulty = _StageMenu._CurrDifficulty;
        Episode = _StageMenu._CurrSelectEpisode;
        Stage = _StageMenu._CurrSelectStage;
    }
}
