/*
 * Restores event, item and item-table state from PlayerPrefs into ApplicationController's static
 * arrays, reading the format DebugSaveButton writes. It then shows the title and asks the parent
 * to destroy its board. A missing key falls back to a default instead of failing.
 */
using UnityEngine;

public class DebugLoadButton : MonoBehaviour
{
    public void OnLoadButton()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        var stringKey = Const.PlayerPrefsKey.SaveEventInfo;
        if (PlayerPrefs.HasKey(stringKey))
        {
            string saveString = PlayerPrefs.GetString(stringKey);
            // Each character holds one value, so a stored "0102" gives entries 0, 1, 0, 2. Every
            // saved value must therefore be a single digit, and a non-digit character makes
            // int.Parse throw.
            for (int i = 0; i < ApplicationController.saveEventInfo.Length; i++)
            {
                ApplicationController.eventInfo[i] = int.Parse(saveString.Substring(i, 1));
            }
        }
        else
        {
            // With no saved string, every event entry is reset to OFF.
            for (int i = 0; i < ApplicationController.eventInfo.Length; i++)
            {
                ApplicationController.eventInfo[i] = Const.EventInfo.OFF;
            }
        }

        // Item情報
        stringKey = Const.PlayerPrefsKey.SaveItemInfo;
        if (PlayerPrefs.HasKey(stringKey))
        {
            string saveString = PlayerPrefs.GetString(stringKey);
            for (int i = 0; i < ApplicationController.saveItemInfo.Length; i++)
            {
                ApplicationController.itemInfo[i] = int.Parse(saveString.Substring(i, 1));
            }
        }
        else
        {
            // Likewise, every item starts as NO_ITEM when nothing was saved.
            for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
            {
                ApplicationController.itemInfo[i] = Const.ItemInfo.NO_ITEM;
            }
        }

        // Itemテーブルを初期化
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
        {
            // Filling every slot with 99 first means any of the six slots whose key is missing
            // keeps 99 after the loads below.
            ApplicationController.itemTBL[i] = 99;
        }

        // アイテムテーブル１
        stringKey = Const.PlayerPrefsKey.SaveItem1;
        if (PlayerPrefs.HasKey(stringKey))
        {
            // Each slot is read only when its own key exists, so a partial save restores just the
            // slots it holds.
            ApplicationController.itemTBL[0] = PlayerPrefs.GetInt(stringKey);
        }
        // アイテムテーブル２
        stringKey = Const.PlayerPrefsKey.SaveItem2;
        if (PlayerPrefs.HasKey(stringKey))
        {
            ApplicationController.itemTBL[1] = PlayerPrefs.GetInt(stringKey);
        }
        // アイテムテーブル３
        stringKey = Const.PlayerPrefsKey.SaveItem3;
        if (PlayerPrefs.HasKey(stringKey))
        {
            ApplicationController.itemTBL[2] = PlayerPrefs.GetInt(stringKey);
        }
        // アイテムテーブル４
        stringKey = Const.PlayerPrefsKey.SaveItem4;
        if (PlayerPrefs.HasKey(stringKey))
        {
            ApplicationController.itemTBL[3] = PlayerPrefs.GetInt(stringKey);
        }
        // アイテムテーブル５
        stringKey = Const.PlayerPrefsKey.SaveItem5;
        if (PlayerPrefs.HasKey(stringKey))
        {
            ApplicationController.itemTBL[4] = PlayerPrefs.GetInt(stringKey);
        }
        // アイテムテーブル６
        stringKey = Const.PlayerPrefsKey.SaveItem6;
        if (PlayerPrefs.HasKey(stringKey))
        {
            ApplicationController.itemTBL[5] = PlayerPrefs.GetInt(stringKey);
        }

        // Both calls run even when no keys were found, so the title always appears before the
        // board goes away.
        GameObject.FindWithTag("UIController").SendMessage("DispTitle");
        transform.parent.SendMessage("DestroyBoard");
    }
}
