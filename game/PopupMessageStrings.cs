/*
 * Loads the localized texts of the six popup buttons from the popup string table into public
 * fields. Each table entry's i_ID chooses the field, and cUtility.GetLocalizedString picks one of
 * the entry's three language strings.
 */
using UnityEngine;

public class PopupMessageStrings {

	public string		_OKText;
	public string 		_CancelText;
	public string 		_CloseText;
	public string 		_YesText;
	public string		_NoText;
	public string		_RetryText;

	public void InitMessageStringByLanguageType()
	{
		XMLUI_PopupStringDataDataSetEntity[] Entitys = XMLLoadManager.s_Instance._PopupUIStringData.GetArray();
		ePOPUP_IDS IDTypes = ePOPUP_IDS.Error;
		foreach(XMLUI_PopupStringDataDataSetEntity entity in Entitys)
		{
			// IDs that match no case are skipped. If two entries share an ID, the later one wins,
			// and a field with no entry keeps its previous value.
			IDTypes = (ePOPUP_IDS)entity.i_ID;
			switch(IDTypes)
			{
				case ePOPUP_IDS.OK:
					SetTextStringByLanguageType( ref _OKText, entity);
				break;
				case ePOPUP_IDS.Cancel:
					SetTextStringByLanguageType( ref _CancelText, entity);
				break;
				case ePOPUP_IDS.Close:
					SetTextStringByLanguageType( ref _CloseText, entity);
				break;
				case ePOPUP_IDS.Yes:
					SetTextStringByLanguageType( ref _YesText, entity);
				break;
				case ePOPUP_IDS.No:
					SetTextStringByLanguageType( ref _NoText, entity);
				break;
				case ePOPUP_IDS.Retry:
					SetTextStringByLanguageType( ref _RetryText, entity);
				break;
			}
		}
	}

	private void SetTextStringByLanguageType(ref string refText,XMLUI_PopupStringDataDataSetEntity DataEntity)
	{
		refText = cUtility.GetLocalizedString(DataEntity.Str_TextE, DataEntity.Str_TextK, DataEntity.Str_TextC);
	}
}
