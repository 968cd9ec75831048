using UnityEngine;

/// <summary>
/// Intro tap router and the start of the intro scene: NGUI button messages are sent to this
/// component by method name, and each handler calls the intro UI.
/// </summary>
public class IntroUIInteraction : MonoBehaviour {
	// The scene's buttons name the private handlers below, letter for letter.

	void Start()
	{
		// 인트로 UI 생성
		UIManager.TryCreateIntro();
	}

#region _InteractionCallback_
	///타이틀 화면 터치 (계정 로그인)
	private void OnTouchStartClick( GameObject EventObj )
	{
		UIManager.GetIntroUI().AccountLogin();
	}

	///계정 생성 화면
	private void OnAccountOKClick( GameObject EventObj )
	{
		UIManager.GetIntroUI().BtnOKClicked();
	}
	private void OnAccountCancelClick( GameObject EventObj )
	{
		UIManager.GetIntroUI().BtnCanceled();
	}

	///언어 선택
	private void OnLanguageEngClick( GameObject EventObj )
	{
		IntroLanguageSelector.s_Inst.SelectLanguage( eLanguage.Eng );
	}
	private void OnLanguageKorClick( GameObject EventObj )
	{
		IntroLanguageSelector.s_Inst.SelectLanguage( eLanguage.Kor );
	}
#endregion
}
