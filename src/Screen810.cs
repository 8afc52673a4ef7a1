/*
 * Opens screen 811 from the watch button only while the MEMO item is selected. Any other tap is
 * ignored.
 */
using UnityEngine;
using DG.Tweening;


public class Screen810 : MonoBehaviour
{
    public void OnWatchButton()
    {
        if (ApplicationController.itemInfo[Const.Item.MEMO] != Const.ItemInfo.SELECT_ITEM) return;
        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 811);
    }

}
