/*
 * Shows a close-up of one inventory item. UIController creates it, then sends DispItem so the
 * sprite comes from the GameplayController for that item number, and Start hides the room
 * controls. The combine button turns BLOCK_LASTKEY plus a selected AYASHI_KUSURI into LAST_KEY.
 * Closing resets the zoomed item's state, clears the item frame and shows the controls again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZoomItemBoard : MonoBehaviour
{
	public GameObject m_CloseImageObj;

    public Image m_ItemImage;
    
    public GameObject m_ItemImageObj;

    public GameObject m_BGObj;

    private bool m_OnButton = false;

    void Awake()
	{   
        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3 (0.0f, 105.0f, 0.0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2 (860.0f, 850.0f);
        }
    }
	
	void Start()
	{
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
	}

    // 拡大するアイテムを表示
	void DispItem(ZoomItemInfo _info)
    {
        // The GameController-tagged object must carry a GameplayController, or GetComponent
        // returns null and the next line throws.
        GameplayController gameController = GameObject.FindWithTag("GameController").gameObject.GetComponent<GameplayController>();

        m_ItemImage.sprite = gameController.GetItemImage(_info.itemNo);
    }


    // 組み合わせボタン
    public void OnCombineButton()
    {
        // ブロックキーを単体で表示していた
        // アヤシイクスリを選択している
        if(ApplicationController.itemInfo[Const.Item.BLOCK_LASTKEY] == Const.ItemInfo.ZOOM_ITEM
        && ApplicationController.itemInfo[Const.Item.AYASHI_KUSURI] == Const.ItemInfo.SELECT_ITEM){
            // Both conditions come from itemInfo: the zoomed item must be BLOCK_LASTKEY and
            // AYASHI_KUSURI must be the selected item. Any other pairing does nothing.
            CombineProc();
        }
    }


    void CombineProc()
    {
        // Both inputs are deleted before LAST_KEY is granted, and the board is destroyed at once,
        // without the press animation.
        GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.BLOCK_LASTKEY);
        GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.AYASHI_KUSURI);
        GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.LAST_KEY);

        // メニューボタンを表示
        GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");

        Destroy(this.gameObject);
    }

	
    // このBoardを閉じる
    public void OnCloseButton()
    {
        if(m_OnButton){
            return;
        }
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        
        m_OnButton = true;

        // 押した感を出す
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0.0f).OnComplete(() => {
            
            // アイテム拡大中という情報を戻す
            for(int i = 0 ; i < ApplicationController.itemInfo.Length ; i++){
                // Only the first ZOOM_ITEM slot is reset before the loop stops. For example,
                // {GET_ITEM, ZOOM_ITEM, SELECT_ITEM} becomes {GET_ITEM, GET_ITEM, SELECT_ITEM} and
                // is saved once. If no slot is ZOOM_ITEM, nothing is saved.
                if(ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM){
                    ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
                    GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
                    break;
                }
            }

            // アイテム欄を未選択状態に

            GameObject.FindWithTag("GameController").SendMessage("ClearItemFrame");
            
            // メニューボタンを表示
            GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");

            Destroy(this.gameObject);
        });
    }
}
