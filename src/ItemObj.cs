/*
 * Keeps the item bar in step with two shared static tables: ApplicationController.itemTBL holds
 * the item number in each slot, with 99 for an empty slot, and itemInfo holds each item's state,
 * where SELECT_ITEM marks the chosen item. The handlers change these tables, redraw the affected
 * slots through SetItemField and save the slot table through SaveItemTBL. A new selection is saved
 * by sending SaveItemInfo to the GameController object. OnItemButton is the tap on a slot: a first
 * tap selects the item, and a tap on the selected item opens its zoom board.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemObj : MonoBehaviour
{
    /// <summary> アイテム欄（６枠）のイメージをアタッチします。 </summary>
    public Image[] m_ItemImage = new Image[6];
    /// <summary> アイテム欄（６枠）の選択マークをアタッチします。 </summary>
    public GameObject[] m_SelectMarkObj = new GameObject[6];

    /// <summary> GetItem:
    /// 取得したアイテムを空いている枠に格納して表示する関数
    /// </summary>
    void GetItem(int _itemNo)
    {
        //　すでに格納済みのアイテムは追加しない
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            // An item already in any slot changes nothing, and nothing is saved.
            if (ApplicationController.itemTBL[i] == _itemNo)
            {
                return;
            }
        }

        //　先頭の空き枠に格納する
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            // The first empty slot takes the item: with slots {3, 99, 5, 99, 99, 99}, item 7 goes
            // to slot 1. With no slot empty the item is dropped, yet the table is still saved.
            if (ApplicationController.itemTBL[i] == 99)
            {
                ApplicationController.itemTBL[i] = _itemNo;
                SetItemField(i);
                break;
            }
        }

        //　アイテム格納データテーブルを保存する
        SaveItemTBL();
    }

    /// <summary> GetAgainItem:
    /// 再取得したアイテムを空いている枠に格納して表示する関数
    /// </summary>
    void GetAgainItem(int _itemNo)
    {
        //　取得時と同じ処理を行う
        GetItem(_itemNo);
    }

    /// <summary> SetItemField:
    /// 指定したTBLNoの枠を再表示する関数
    /// </summary>
    void SetItemField(int _TBLNo)
    {
        // Slot positions index itemTBL, m_ItemImage and m_SelectMarkObj alike, so these arrays
        // line up slot for slot.
        int _itemNo = ApplicationController.itemTBL[_TBLNo];

        //　空き枠の場合は何も表示しない
        if (_itemNo == 99)
        {
            m_ItemImage[_TBLNo].sprite = null;
            m_ItemImage[_TBLNo].enabled = false;
            m_SelectMarkObj[_TBLNo].SetActive(false);
            return;
        }

        //　アイテムのスプライトを表示する
        GameplayController gameController = GameObject.FindWithTag("GameController").GetComponent<GameplayController>();
        // The sprite comes from the GameplayController, found by its tag on every redraw.
        m_ItemImage[_TBLNo].sprite = gameController.GetItemImage(_itemNo);
        m_ItemImage[_TBLNo].enabled = true;

        //　選択中のアイテムにだけマークを表示する
        m_SelectMarkObj[_TBLNo].SetActive(ApplicationController.itemInfo[_itemNo] == Const.ItemInfo.SELECT_ITEM);
    }

    /// <summary> ClearFrameImage:
    /// 「選択中」のアイテムを「ゲット」に戻し、全ての枠を再表示して選択マークを消す関数
    /// </summary>
    void ClearFrameImage()
    {
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            // The 99 test comes first, so an empty slot's marker is never used as an index into
            // itemInfo.
            if (ApplicationController.itemTBL[i] != 99 && ApplicationController.itemInfo[ApplicationController.itemTBL[i]] == Const.ItemInfo.SELECT_ITEM)
            {
                ApplicationController.itemInfo[ApplicationController.itemTBL[i]] = Const.ItemInfo.GET_ITEM;
            }
            SetItemField(i);
        }
    }

    /// <summary> UseItem:
    /// 使用したアイテムの選択マークを消す関数
    /// </summary>
    void UseItem(int _itemNo)
    {
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            if (ApplicationController.itemTBL[i] == _itemNo)
            {
                // Only the mark is hidden: itemInfo still says SELECT_ITEM, so the next
                // SetItemField on that slot shows the mark again.
                m_SelectMarkObj[i].SetActive(false);
            }
        }
    }

    /// <summary> PutItem:
    /// 配置したアイテムを枠から外す関数
    /// </summary>
    void PutItem(int _itemNo)
    {
        //　消滅時と同じ処理を行う
        DeleteItem(_itemNo);
    }

    /// <summary> DeleteItem:
    /// 消滅したアイテムを枠から外す関数
    /// </summary>
    void DeleteItem(int _itemNo)
    {
        //　該当する枠を空きにする
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            // Every slot holding the item is emptied, and the table is saved even if no slot held
            // it.
            if (ApplicationController.itemTBL[i] == _itemNo)
            {
                ApplicationController.itemTBL[i] = 99;
                SetItemField(i);
            }
        }

        //　アイテム格納データテーブルを保存する
        SaveItemTBL();
    }

    /// <summary> OnItemButton:
    /// アイテム欄の枠をタップしたときの処理を行う関数
    /// </summary>
    public void OnItemButton(int _TBLNo)
    {
        int _itemNo = ApplicationController.itemTBL[_TBLNo];

        //　空き枠の場合は何もしない
        if (_itemNo == 99)
        {
            return;
        }

        //　選択中のアイテムをタップした場合は拡大表示する
        if (ApplicationController.itemInfo[_itemNo] == Const.ItemInfo.SELECT_ITEM)
        {
            // A tap on the selected item zooms it, with no tap sound and no save.
            GameObject.FindWithTag("UIController").SendMessage("DispZoomItemBoard", new ZoomItemInfo(_itemNo, Const.ZoomItemType.ZOOM_ITEM));
            return;
        }

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");

        //　前に選択していたアイテムを「ゲット」に戻す
        for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
        {
            // Every other selection is cleared first, so after a tap exactly one item is selected.
            if (ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM)
            {
                ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
            }
        }

        //　タップしたアイテムを「選択中」にして保存する
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.SELECT_ITEM;
        GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");

        //　選択マークを更新する
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            SetItemField(i);
        }
    }

    /// <summary> SaveItemTBL:
    /// アイテム格納データテーブルをPlayerPrefsにセーブする関数
    /// </summary>
    void SaveItemTBL()
    {
        // Slots 0 to 5 go to six fixed keys, and Save writes them out at once.
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item1, ApplicationController.itemTBL[0]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item2, ApplicationController.itemTBL[1]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item3, ApplicationController.itemTBL[2]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item4, ApplicationController.itemTBL[3]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item5, ApplicationController.itemTBL[4]);
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.Item6, ApplicationController.itemTBL[5]);
        PlayerPrefs.Save();
    }
}
