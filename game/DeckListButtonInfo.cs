using UnityEngine;

using System.Collections.Generic;

//========================================================
/// @brief デッキ選択リストのボタン
//========================================================
public class DeckListButtonInfo
{
    private const string PARTY_BUTTON_PARENT_NODE_NAME = "PartySettingButtons";
    private const string PARTY_BUTTON_NODE_PREV_NAME   = "Button_Party";

    public eDECK_SLOT _CurrentDeck;

    public Dictionary<eDECK_SLOT, DeckButtonUIInfo> _MapDeckButton;

    //----------------------
    /// <summary>コンストラクタ /Constructor</summary>
    //----------------------
    public DeckListButtonInfo()
    {
    }

    //-------------------------
    /// <summary>初期化 /Set up</summary>
    /// <param name="ParentNode">親ノード</param>
    //-------------------------
    public void Initialize(Transform ParentNode)
    {
        // Mapインスタンス化
        // Create the map instance
        _MapDeckButton = new Dictionary<eDECK_SLOT, DeckButtonUIInfo>();
        // パーティ切替ボタンのノード
        // Party switch button node
        Transform ParentButtonNode = cUtility.FindObjectByName(ParentNode, PARTY_BUTTON_PARENT_NODE_NAME);

        for (eDECK_SLOT i = eDECK_SLOT.First; i < eDECK_SLOT.End; ++i)
        {
            // Slots are zero-based but node names are one-based, so slot First maps to
            // "Button_Party1", the next to "Button_Party2", and so on.
            int no          = (int)i + 1;
            string nodeName = PARTY_BUTTON_NODE_PREV_NAME + no;

            // 各ボタンのノード。
            // Nodes of each button.
            GameObject ButtonNode       = cUtility.FindObjectByName(ParentButtonNode, nodeName).gameObject;
            // Initialize must run before any other method, since every lookup indexes this map by
            // slot and throws KeyNotFoundException for a slot never added.
            DeckButtonUIInfo ButtonInfo = new DeckButtonUIInfo();
            ButtonInfo.Initlaize(ButtonNode);

            // 登録
            _MapDeckButton.Add(i, ButtonInfo);
        }
    }

    //----------------------
    /// <summary>解放 /Release</summary>
    //----------------------
    public void Release()
    {
        // Safe to call twice or before Initialize; afterwards the map is null and the other
        // methods will throw until Initialize runs again.
        if (_MapDeckButton == null)
        {
            return;
        }

        _MapDeckButton.Clear();
        _MapDeckButton = null;
    }

    //------------------------------
    /// <summary>アクティブデッキのボタンを選択状態にする /Select the active deck button</summary>
    /// <param name="eDeck">デッキ番号</param>
    //------------------------------
    public void SetActiveDeckButton(eDECK_SLOT eDeck)
    {
        // 現在のパーティ
        // Current party
        _CurrentDeck = eDeck;

        // 選択状態にするパーティを指定する。
        // Specify the party to be selected.
        _MapDeckButton[eDeck]._Toggle.value = true;

        // エフェクトを通常状態にする、選択状態にする処理。
        // Process that makes the effect normal and selects the state.
        for (eDECK_SLOT i = eDECK_SLOT.First; i < eDECK_SLOT.End; ++i)
        {
            // 選択状態か。
            // Is it selected.
            bool IsSelect = (i == eDeck) ? true : false;
            // Every slot's effect is rewritten on each call, so exactly one button shows the
            // selected effect even if the previous selection was never turned off.
            _MapDeckButton[i].SetActiveEffect(IsSelect);
        }
    }

    //----------------------------------
    /// <summary>今のデッキを登録する /Register the current deck</summary>
    //----------------------------------
    public void CheckSelectDeck()
    {
        // 調べる
        // Investigate
        for (eDECK_SLOT i = eDECK_SLOT.First; i < eDECK_SLOT.End; ++i)
        {
            // 選択中か
            // Is it selected
            if (_MapDeckButton[i]._Toggle.value)
            {
                // No break, so if several toggles are on the last one in slot order wins; if none
                // is on, the current deck keeps its previous value.
                _CurrentDeck = i;
            }
        }
    }
}
