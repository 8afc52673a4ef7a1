/*
 * Writes the current event and item arrays to PlayerPrefs as digit strings and the six item-table
 * slots as integers, in the format DebugLoadButton reads back. It then flushes everything to
 * storage.
 */
using UnityEngine;

public class DebugSaveButton : MonoBehaviour
{
    public void OnSaveButton()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        // 発生しているEvent情報を保存します。
        string saveData = ApplicationController.eventInfo[0].ToString();
        // Index 0 seeds the string, so the loop starts at 1; an empty array would fail at that
        // first read.
        for (int i = 1; i < ApplicationController.eventInfo.Length; i++)
        {
            // Values are joined with no separator, so the loader's one-character-per-entry reading
            // holds only while each value is 0 to 9; a value of 10 would shift every later entry
            // by one.
            saveData += ApplicationController.eventInfo[i].ToString();
        }
        var stringKey = Const.PlayerPrefsKey.SaveEventInfo;
        PlayerPrefs.SetString(stringKey, saveData);

        // 取出しているItem情報を保存します。
        string saveItemString = ApplicationController.itemInfo[0].ToString();
        for (int i = 1; i < ApplicationController.itemInfo.Length; i++)
        {
            saveItemString += ApplicationController.itemInfo[i].ToString();
        }
        stringKey = Const.PlayerPrefsKey.SaveItemInfo;
        PlayerPrefs.SetString(stringKey, saveItemString);

        // アイテムテーブル１
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem1, ApplicationController.itemTBL[0]);
        // アイテムテーブル２
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem2, ApplicationController.itemTBL[1]);
        // アイテムテーブル３
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem3, ApplicationController.itemTBL[2]);
        // アイテムテーブル４
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem4, ApplicationController.itemTBL[3]);
        // アイテムテーブル５
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem5, ApplicationController.itemTBL[4]);
        // アイテムテーブル６
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveItem6, ApplicationController.itemTBL[5]);

        // Save writes the pending PlayerPrefs changes to storage now rather than at application
        // quit.
        PlayerPrefs.Save();
    }
}
