/*
 * Sets up the title screen: finds the anchor, version label and logo sprite, then creates the XML
 * data, sound and stage-info singletons, the account creation UI and the language selector. It
 * plays title music, applies the language and shows the bundle version. AccountLogin then either
 * shows account registration or moves on to the lobby through the loading scene. The button
 * methods pass cancel and OK through to the account creation UI.
 */
using UnityEngine;

public class IntroUIRoot 
{

    private const string UI_ROOT_ACHOR = "Anchor";
    private const string LB_VERSION     = "lbVersion";
    private const string SPR_NAME_ENG = "logo_txt_eng";
    private const string SPR_NAME_KOR = "logo_txt_kor";
    private const string SPR_LOGO_TEXT = "sprLogoText";


    public Transform uiAnchor;


    #region Member Variables
    IntroSaveCreateUI   introSaveVer;
    IntroLanguageSelector langSelector;
    UISprite            sprLogoText;

    UILabel             lbVersion;
    #endregion


    public void Initialize()
    {
        System.GC.Collect();
        uiAnchor = GameObject.Find(UI_ROOT_ACHOR).transform;
        lbVersion = uiAnchor.FindAndGetUILabelComponent(LB_VERSION);
        sprLogoText = uiAnchor.FindAndGetUISpriteComponent(SPR_LOGO_TEXT);

        // XMLLoadManager 생성
        XMLLoadManager.CreateInstance();
        // The load result is ignored here; AccountLogin calls Initialize again and acts on its
        // result.
        XMLLoadManager.s_Instance.Initialize();

        // SoundManager 생성
        SoundManager.CreateSoundMgr();
        SoundManager.s_Inst.CreateAudioSourceOnMainCamera();

        // 계정 확인
        if(null == introSaveVer)
        {
            introSaveVer = new IntroSaveCreateUI();
            introSaveVer.Initialize(this, uiAnchor);
        }

        // Language 설정 창 생성   
        if (null == langSelector)
        {
            langSelector = new IntroLanguageSelector();
            langSelector.Initialize();
        }

        // StageInfo 생성
        StaticStageInfo.CreateInstance();

        // With no save data yet, title music plays by default; otherwise the saved option decides.
        bool isBGMPlay = false;
        if (null == XMLLoadManager.s_Instance._GameSaveData)
            isBGMPlay = true;
        else
            isBGMPlay = cXMLUtil.GetGameOption()._bBGMPlay;


        if (isBGMPlay)
        {
            SoundManager.s_Inst.PlayBGM("Sound/TitleBG", true);
        }

        // Runs after the account UI exists, since OnChangedLanguage relocalizes its texts.
        OnChangedLanguage();
        lbVersion.text = CurrentBundleVersion.version;
    }



    // 계정 로그인 시도
    public void AccountLogin()
    {
        // A false result sends the player to account registration instead of the lobby.
        if (false == XMLLoadManager.s_Instance.Initialize())
        {
            // 계정 등록 UI로 이동
            introSaveVer.ShowScreen();
            return;
        }

        // 로비화면으로 이동
        LobbySceneChange();
    }


    #region Button Methods
    public void BtnCanceled()
    {
        introSaveVer.CloseScreen();
    }

    public void BtnOKClicked()
    {
        introSaveVer.TrySaveAccount();
    }
    #endregion


    /// <summary>
    /// 로비으로 진입
    /// </summary>
    public void LobbySceneChange()
    {
        // Clears the account UI reference, then records the lobby as target scene and switches to
        // the loading scene. OnChangedLanguage needs that reference, so it must not run after
        // this.
        introSaveVer = null;

        // login success  
        StaticStageInfo.s_Inst._TargetSceneLoadName = "20.LobbyScene";
        Application.LoadLevel("10.LoadingScene");
    }




    #region Public Methods
    public void OnChangedLanguage()
    {
        eLanguage eLang = eLanguage.Kor;
        // Without loaded save data, the device language decides: a Korean system language gives
        // Kor, and anything else, such as Japanese, gives Eng. With save data, the saved option
        // wins.
        if( null == XMLLoadManager.s_Instance 
            || null == XMLLoadManager.s_Instance._GameSaveData)
        {
            if (Application.systemLanguage != SystemLanguage.Korean)
                eLang = eLanguage.Eng;
        }
        else
        {
            eLang = cXMLUtil.GetGameOption()._eLang;
        }
        // Any language other than Kor gets the English logo text.
        if( eLang != eLanguage.Kor )
        {
            sprLogoText.spriteName = SPR_NAME_ENG;
        }
        else
        {
            sprLogoText.spriteName = SPR_NAME_KOR;
        }

        introSaveVer.InitLocalizedUITexts();
        // Message strings are reloaded for the chosen language after the account UI texts.
        NetMessageList.ReLoadInstance(eLang);
    }
    #endregion
}
