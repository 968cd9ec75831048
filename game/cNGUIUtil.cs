/*
 * Static NGUI helpers. They find labels and sprites by child name, start position and alpha tweens
 * with a named completion callback, and walk a Transform hierarchy recursively to remove anchors,
 * shift widget depth or fade widgets.
 */
using UnityEngine;


public static class cNGUIUtil
{
	public static void KillAllUIAnchor(Transform Target)
	{
		// The method recurses into every descendant; Destroy takes effect at the end of the frame.
		UIAnchor anchorComponent = Target.GetComponent<UIAnchor>();
		
		if (null != anchorComponent)
		{
			GameObject.Destroy(anchorComponent);	
		}
		
		foreach (Transform child in Target)
		{
			KillAllUIAnchor(child);
		}
	}
	
	public static UISprite FindAndGetUISpriteComponent(this Transform Root, string Name)
	{
		Transform Child = cUtility.FindObjectByName(Root, Name);
		// Returns null when no child with that name exists under Root.
		if (null == Child)		return null;
		return Child.GetComponent<UISprite>();
	}
	
	public static UILabel FindAndGetUILabelComponent(this Transform Root, string Name)
	{
		Transform Child = cUtility.FindObjectByName(Root, Name);
		if (null == Child)		return null;
		return Child.GetComponent<UILabel>();
	}

	public static void ChangeSprite(UISprite sprTarget, string SpriteName, UIAtlas Atlas = null)
	{
		// A null Atlas keeps the current atlas, so SpriteName must exist in it.
		if (null != Atlas)
		{
			sprTarget.atlas = Atlas;
		}
		sprTarget.spriteName = SpriteName; // Input.atlas는 public이긴 하지만 그냥두기로한다.
	}

	public static void ApplyMoveTargetTween(GameObject TargetObj, float fTime, Vector3 TargetPos, GameObject CallReciver = null, string CallBackName = "")
    {
        TweenPosition Pos = TweenPosition.Begin (TargetObj, fTime, TargetPos);
		// With ignoreTimeScale false, the tween follows Time.timeScale and halts while the scale
		// is 0.
		Pos.ignoreTimeScale = false;
        Pos.eventReceiver = CallReciver;
		Pos.callWhenFinished = CallBackName;
    }
	
	// 특정 Node의 하위 자식들을 0번부터 Active Count사이 까지는 Active처리, ActiveCount 보다 높을시 InActive 처리한다.
	// iStart는 자신의 하위 Depth-1에서 Count를 실시한다.
	public static void SetChildActiveAndInActive(Transform Node, int ActiveCount)
	{
		int iStart = -1;
		
		// 하위 Depth-1
		foreach (Transform Child in Node)
		{
			iStart++;
			
			// Indexes start at 0, so ActiveCount + 1 children stay active. For example,
			// ActiveCount 2 activates children 0, 1 and 2 and deactivates the rest. Only direct
			// children are touched.
			bool IsActive = ((iStart  <= ActiveCount ) ? true : false);
			
			if (IsActive != Child.gameObject.activeSelf)
			{
				Child.gameObject.SetActive(IsActive);
			}
		}
	}


	public static void SetLabelTextToCombindString(UILabel GradeLabel, eGRADE eSetGrade, string TargetString = "*")
	{
		// eSetGrade 등급만큼 TargetString을 이어 붙인다.
		
		string Output = string.Empty;
		for(eGRADE eTarget = eGRADE.D; eTarget <= eGRADE.S; eTarget++)
		{
			// One copy is appended for each grade from D up to eSetGrade. So eSetGrade D gives one
			// copy, and a grade below D leaves the label empty.
			if (eSetGrade < eTarget)		break;
			
			Output += TargetString;
		}
		
		GradeLabel.text = Output;
	}

	public static void ApplyFadeTargetTween(GameObject TargetObj, float fTime, float TargetAlpha, GameObject CallReciver = null, string CallBackName = "")
    {
        TweenAlpha Alpha = TweenAlpha.Begin(TargetObj, fTime, TargetAlpha, 0.0f);
        Alpha.eventReceiver = CallReciver;
		Alpha.callWhenFinished = CallBackName;
    }
	
	// TargetObj 및 자식 오브젝트까지 검색하면서 Alpha 처리를 한다.
	public static void ApplyFadeTargetTweenRecursive(GameObject TargetObj, float fTime, float TargetAlpha, GameObject CallReciver = null, string CallBackName = "")
    {
		UIWidget widget = TargetObj.GetComponent<UIWidget>();
		
		// An object without a widget still gets a tween when a receiver is given, so the callback
		// can fire.
		if (null != widget || null != CallReciver)
		{
			TweenAlpha Alpha = TweenAlpha.Begin(TargetObj, fTime, TargetAlpha, 0.0f);
			Alpha.eventReceiver = CallReciver;
			Alpha.callWhenFinished = CallBackName;
		}
		
		// Children are called without the receiver, so the callback is raised only by TargetObj's
		// own tween.
		foreach(Transform child in TargetObj.transform)
		{
			// 자식 리컬시브 처리
			ApplyFadeTargetTweenRecursive(child.gameObject, fTime, TargetAlpha);
		}
		
    }



	public static void AddDepthRecursive(Transform Obj, int AddDepth)
	{
		UIWidget widget = Obj.GetComponent<UIWidget>();
		
		if (null != widget)
		{
			// Every widget in the subtree shifts by the same amount, so their depth order relative
			// to one another is kept.
			widget.depth += AddDepth;
		}
		
		foreach(Transform child in Obj)
		{
			// 자식 리컬시브 처리
			AddDepthRecursive(child, AddDepth);
		}
	}
}
