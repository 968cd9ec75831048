using UnityEngine;

/// <summary>
/// In-battle help overlay ("GameGuide" under the anchor), shown while the guide toggle is on. Its
/// labels are filled from the XMLUI_GameGuideStringData table.
/// </summary>
public class GameGuideScreen
{
	#region HiddenInEditor
	private const string GUIDE_ROOT = "GameGuide";
	#endregion

	private Transform _Root;

	public void Intitialize(GameObject anchor)
	{
		_Root = cUtility.FindObjectByName(anchor.transform, GUIDE_ROOT);

		InitLocalizedUITexts();

		SetShow(false);
	}

	public void SetShow(bool bShow)
	{
		_Root.gameObject.SetActive(bShow);
	}

	/// <summary>
	/// Each string row names a node under the guide and an optional child label. An empty label name
	/// means the node itself carries the UILabel.
	/// </summary>
	private void InitLocalizedUITexts()
	{
		XMLUI_GameGuideStringDataDataSetEntity[] vecEntities = XMLLoadManager.s_Instance._GameGuideUIString.GetArray();

		string Str;
		Transform Node;
		UILabel lbUse;
		foreach (XMLUI_GameGuideStringDataDataSetEntity Entity in vecEntities)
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
