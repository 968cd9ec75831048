using UnityEngine;

//-----------------------------------------------
/// @brief ドラッグ可能なパネルの補助クラス
//-----------------------------------------------
public class DragPanelSuppot
{
    private const float MOVE_BASE_SPEED = 8f;   //移動させる基本スピード

    private UIPanel _Panel = null;

    private Vector4 _StartPos = Vector2.zero;
    private Vector3 _StartLocalPos = Vector3.zero;

    private SpringPanel _SpringPanel = null; 

    private bool _IsScrollHorizon = false; //横スクロールか　true;横　false:縦

    private float _ItemSize;    //アイテムのサイズ
    private float _OffsetSize;  //補正サイズ

    private int _MaxShowItemCount;  //見えるアイテムの数
    private int _SelectItemCount;   //選択されているアイテムの数

    //-----------------------
    /// <summary>ドラッグしたパネルの位置取得 /Get position of dragged panel</summary>
    //-----------------------
    public Vector4 GetPanelPos( )
    {
        return _Panel.clipRange;
    }

    //--------------------------
    /// <summary>スプリングパネルで移動中か /Moving on spring panel</summary>
    //--------------------------
    public bool IsMove()
    {
        if (null == _SpringPanel)
        {
            // The SpringPanel is looked up lazily and cached; if the panel has none this lookup
            // returns null and reading enabled throws.
            _SpringPanel = _Panel.transform.GetComponent<SpringPanel>();
        }
        return _SpringPanel.enabled;
    }

    //------------------------
    /// <summary>初期化 /Set up</summary>
    /// <param name="Target">対象</param>
    /// <param name="ItemSize">ぱねるサイズ</param>
    /// <param name="OffsetSize">補正サイズ</param>
    /// <param name="SelectItemCount">選択済みアイテムの数</param>
    //------------------------
    public void Initialize(Transform Target, float ItemSize, float OffsetSize, int SelectItemCount = 0)
    {
        _Panel = Target.GetComponent<UIPanel>();

        // The start clip and local position are captured once here and are what both forced-scroll
        // methods measure from, so Initialize must run with the panel at its resting position.
        _StartPos = _Panel.clipRange;
        _StartLocalPos = _Panel.transform.localPosition;

        _ItemSize = ItemSize;
        _OffsetSize = OffsetSize;

        // Horizontal lists use the clip width (z) and vertical lists the clip height (w); the
        // horizontal flag starts false and is never set in this class.
        float PanelHeight = _IsScrollHorizon ? _Panel.clipRange.z : _Panel.clipRange.w;

        // Truncates, so a partly visible item is not counted: a clip height of 500 with items of
        // 120 gives 4.
        _MaxShowItemCount = (int)(PanelHeight / ItemSize);

        SetSelectItemCount(SelectItemCount);
    }

    //--------------------------------
    /// <summary>選択済みアイテムの数の設定 /Set the number of selected items</summary>
    /// <param name="SelectItemCount">選択済みアイテムの数</param>
    //--------------------------------
    public void SetSelectItemCount(int SelectItemCount)
    {
        _SelectItemCount = SelectItemCount;
    }

    //----------------------------
    /// <summary>選択中のアイテムのインデックスの取得 /Index of the selected item</summary>
    /// <returns>アイテムのインデックス</returns>
    //----------------------------
    public int GetIndex()
    {
        int Index = 0;

        Vector4 ClipRange = _Panel.clipRange;
        // The one-unit nudge keeps a position sitting exactly on an item boundary from rounding
        // into the neighbour. For vertical lists clip y falls as the list scrolls down, so the
        // sign is flipped on return.
        float TargetDistance = _IsScrollHorizon ? ClipRange.x + 1 : ClipRange.y - 1;
        Index = Mathf.RoundToInt(TargetDistance / _ItemSize);
        Index += _SelectItemCount;

        // Vertical example: clip y of -241 with item size 120 gives round(-242/120) = -2, plus a
        // selected count of 0, returned as index 2.
        return _IsScrollHorizon ? Index : -Index;
    }

    //-------------------------------------
    /// <summary>選択中のアイテムのインデックスを取得する /Get the index of the selected item</summary>
    /// <returns>アイテムのインデックス</returns>
    //-------------------------------------
    public int GetCurrentIndex()
    {
        int Index = 0;

        Vector4 ClipRange = _Panel.clipRange;
        // Unlike GetIndex this truncates toward zero after adding the offset, so the two methods
        // can disagree by one for the same clip range.
        float TargetDistance = _IsScrollHorizon ? ClipRange.x - 1 : ClipRange.y - 1;
        TargetDistance += _OffsetSize;

        float ItemSize = _ItemSize;

        // Vertical example: clip y of -241, offset 0 and item size 120 give (int)(-242/120) = -2,
        // returned as 2.
        Index = (int)(TargetDistance / ItemSize);
        Index += _SelectItemCount;

        return _IsScrollHorizon ? Index : -Index;
    }

    //---------------------------
    /// <summary>ドラッグしているパネルの対象を変更する /Change the target of the panel being dragged</summary>
    /// <param name="Index">インデックス</param>
    /// <param name="Speed">スピード</param>
    //---------------------------
    public void SetDragSelectIndex(int Index, float Speed = MOVE_BASE_SPEED)
    {
    }

    //------------------------
    /// <summary>ドラックパネルの位置を変更 /Change panel position</summary>
    /// <param name="TargetPos">座標</param>
    /// <param name="Speed">移動スピード</param>
    //------------------------
    public void SetDragSelectItemPosition(Vector3 TargetPos, float Speed = MOVE_BASE_SPEED)
    {
    }

    //-----------------------------------------
    /// <summary>ドラッグパネルを初期の位置に移動させる /Move the drag panel to the initial position</summary>
    //-----------------------------------------
    public void SetDragScollCompelInit()
    {
        Vector4 widgetPos = _Panel.clipRange;
        widgetPos.x = _StartPos.x;
        widgetPos.y = _StartPos.y;
        _Panel.clipRange = widgetPos;
        _Panel.transform.localPosition = _StartLocalPos;
    }

    //---------------------------------------------------------
    /// <summary>ドラッグパネルを指定位置に強制移動させる /Forcibly move the drag panel to the specified position</summary>
    /// <param name="Index">インデックス</param>
    //---------------------------------------------------------
    public void SetCompelDragScoll(int Index)
    {
        Vector3 TargetPos = GetIndexPos(Index);

        // 強制的にスクロールさせる
        // Force scrolling
        Vector4 widgetPos = _StartPos;
        widgetPos.x = (_StartPos.x + TargetPos.x);
        // For vertical lists the clip y moves opposite to the transform y, so scrolling to index 3
        // with item size 120 sets the transform y to start+360 and the clip y to start-360.
        float MoveDir =  _IsScrollHorizon ? TargetPos.y : -TargetPos.y;
        widgetPos.y = (_StartPos.y + MoveDir);
        _Panel.clipRange = widgetPos;

        Vector3 PanelPos = Vector3.zero;
        PanelPos.x = _StartLocalPos.x + TargetPos.x;
        PanelPos.y = _StartLocalPos.y + TargetPos.y;
        _Panel.transform.localPosition = PanelPos;
    }

    //------------------------
    /// <summary>ドラックパネルを指定のオブジェクトに移動する /Move the drag panel to the specified object</summary>
    /// <param name="Target">座標となるオブジェクト</param>
    /// <param name="Speed">スピード</param>
    //------------------------
    public void SetDragSelectItemPosition(GameObject Target, float Speed = MOVE_BASE_SPEED)
    {
        SetDragSelectItemPosition(Target.transform.localPosition, Speed);
    }

    //-------------------------------
    /// <summary>インデックスに対応する座標を取得 /Get the position for an index</summary>
    /// <param name="Index">インデックス</param>
    /// <returns>取得するオブジェクトの座標</returns>
    //-------------------------------
    private Vector3 GetIndexPos(int Index)
    {
        Vector3 Pos = Vector3.zero;
        if (_IsScrollHorizon)
        {
            // Horizontal lists move the panel left by one item size per index, keeping the current
            // y; vertical lists move it up, keeping the current x.
            Pos.x = -(Index * _ItemSize);
            Pos.y = _Panel.transform.localPosition.y;
        }
        else
        {
            Pos.y = Index * _ItemSize;
            Pos.x = _Panel.transform.localPosition.x;
        }
        return Pos;
    }
}
