using UnityEngine;

/// <summary>
/// Language choice (English / Korean) on the title screen. The choice is kept in the saved game
/// option, and IntroUIRoot.OnChangedLanguage reads it from there.
/// </summary>
public class IntroLanguageSelector
{
	public static IntroLanguageSelector s_Inst = null;

	// 언어 선택 버튼들의 부모 노드
	private const string LANGUAGE_SELECT_ROOT		= "LanguageSelect";


	public void Initialize()
	{
		s_Inst = this;

		// Without save data there is no option to keep the choice in, and the intro follows the
		// device language (IntroUIRoot.OnChangedLanguage), so the choice is only offered with an
		// account.
		GameObject SelectRoot = GameObject.Find(LANGUAGE_SELECT_ROOT);
		SelectRoot.SetActive(null != XMLLoadManager.s_Instance._GameSaveData);
	}

	/// <summary>
	/// Stores the language in the game option, saves it, and lets the intro show it.
	/// </summary>
	public void SelectLanguage(eLanguage eLang)
	{
		GameOptionDataEntity Option = cXMLUtil.GetGameOption();
		if (Option._eLang == eLang)
			return;

		Option._eLang = eLang;
		XMLLoadManager.s_Instance._GameSaveData.SaveGameOption(XMLLoadManager.VERSION_STR);

		UIManager.GetIntroUI().OnChangedLanguage();
	}
}
