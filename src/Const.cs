/*
 * Holds the fixed values the game compares against: PlayerPrefs key strings, and integer codes for
 * items, item states, events, event flags, languages and a few two-state toggles. Item and event
 * codes are used as indices into ApplicationController.itemInfo and eventInfo. The state codes
 * stored in those arrays are saved by joining each element's ToString into one string, so the
 * codes here must stay in step with those arrays and with that save format.
 */
using UnityEngine;

//　固定値、ユーザ不変値のクラス
public static class Const
{
    //　プレイヤー設定の識別キー
    public static class PlayerPrefsKey
    {
        /// <summary>
        /// These are static readonly fields, not const, so they are read at run time and cannot be
        /// used as switch case labels or attribute arguments.
        /// </summary>
        public static readonly string VersionNo = "VersionNo";
        public static readonly string SoundOn = "SoundOn";
        public static readonly string MusicVolume = "MusicVolume";
        public static readonly string EffectVolume = "EffectVolume";
        public static readonly string SaveGameOn = "SaveGameOn";
        /// <summary>
        /// The values under EventInfo and ItemInfo are whole flag arrays saved as one string, one
        /// character per element while every stored code stays a single digit.
        /// </summary>
        public static readonly string EventInfo = "EventInfo";
        public static readonly string ItemInfo = "ItemInfo";
        public static readonly string Item1 = "Item1";
        public static readonly string Item2 = "Item2";
        public static readonly string Item3 = "Item3";
        public static readonly string Item4 = "Item4";
        public static readonly string Item5 = "Item5";
        public static readonly string Item6 = "Item6";
        public static readonly string Language = "Language";
        /// <summary>
        /// The Save-prefixed keys are distinct strings from the unprefixed ones above, so a value
        /// stored under one set is never read back through the other.
        /// </summary>
        public static readonly string SaveEventInfo = "SaveEventInfo";
        public static readonly string SaveItemInfo = "SaveItemInfo";
        public static readonly string SaveItem1 = "SaveItem1";
        public static readonly string SaveItem2 = "SaveItem2";
        public static readonly string SaveItem3 = "SaveItem3";
        public static readonly string SaveItem4 = "SaveItem4";
        public static readonly string SaveItem5 = "SaveItem5";
        public static readonly string SaveItem6 = "SaveItem6";
    }

    //　音
    public static class Sound
    {
        /// <summary>
        /// Two-state integer codes, 0 for off and 1 for on.
        /// </summary>
        public static readonly int SOUND_OFF = 0;
        public static readonly int SOUND_ON = 1;
    }

    //　セーブ
    public static class SaveGame
    {
        /// <summary>
        /// Codes 0 and 1 mark the two save-data states, named as they stand.
        /// </summary>
        public static readonly int DATA_NASHI = 0;
        public static readonly int DATA_ARI = 1;
    }

    //　アイテム
    public static class Item
    {
        /// <summary>
        /// Each item code is an index into ApplicationController.itemInfo; for example,
        /// itemInfo[Const.Item.FUSE] is element 5. Codes run from 0 to 10 with no gaps.
        /// </summary>
        public static readonly int LAST_KEY = 0;
        public static readonly int CHEESE1 = 1;
        public static readonly int CHEESE2 = 2;
        public static readonly int KEY_ROYA = 3;
        public static readonly int KEY_KOBEYA = 4;
        public static readonly int FUSE = 5;
        public static readonly int BARUBU = 6;
        public static readonly int MEMO = 7;
        public static readonly int USB = 8;
        public static readonly int AYASHI_KUSURI = 9;
        public static readonly int BLOCK_LASTKEY = 10;
    }

    //　アイテム情報
    public static class ItemInfo
    {
        /// <summary>
        /// Values stored per item in itemInfo. DELETE_ITEM is 9, which leaves 5 to 8 unused. A code
        /// of 10 or more would write two characters into the saved item string and shift every
        /// later item.
        /// </summary>
        public static readonly int NO_ITEM = 0;
        public static readonly int GET_ITEM = 1;
        public static readonly int SELECT_ITEM = 2;
        public static readonly int PUT_ITEM = 3;
        public static readonly int ZOOM_ITEM = 4;
        public static readonly int DELETE_ITEM = 9;
    }

    //　イベント
    public static class Event
    {
        /// <summary>
        /// Each event code is an index into ApplicationController.eventInfo: DOOR is 0, and
        /// SHIKAKE1 to SHIKAKE36 map to 1 to 36.
        /// </summary>
        public static readonly int DOOR = 0;
        public static readonly int SHIKAKE1 = 1;
        public static readonly int SHIKAKE2 = 2;
        public static readonly int SHIKAKE3 = 3;
        public static readonly int SHIKAKE4 = 4;
        public static readonly int SHIKAKE5 = 5;
        public static readonly int SHIKAKE6 = 6;
        public static readonly int SHIKAKE7 = 7;
        public static readonly int SHIKAKE8 = 8;
        public static readonly int SHIKAKE9 = 9;
        public static readonly int SHIKAKE10 = 10;
        public static readonly int SHIKAKE11 = 11;
        public static readonly int SHIKAKE12 = 12;
        public static readonly int SHIKAKE13 = 13;
        public static readonly int SHIKAKE14 = 14;
        public static readonly int SHIKAKE15 = 15;
        public static readonly int SHIKAKE16 = 16;
        public static readonly int SHIKAKE17 = 17;
        public static readonly int SHIKAKE18 = 18;
        public static readonly int SHIKAKE19 = 19;
        public static readonly int SHIKAKE20 = 20;
        public static readonly int SHIKAKE21 = 21;
        public static readonly int SHIKAKE22 = 22;
        public static readonly int SHIKAKE23 = 23;
        public static readonly int SHIKAKE24 = 24;
        public static readonly int SHIKAKE25 = 25;
        public static readonly int SHIKAKE26 = 26;
        public static readonly int SHIKAKE27 = 27;
        public static readonly int SHIKAKE28 = 28;
        public static readonly int SHIKAKE29 = 29;
        public static readonly int SHIKAKE30 = 30;
        public static readonly int SHIKAKE31 = 31;
        public static readonly int SHIKAKE32 = 32;
        public static readonly int SHIKAKE33 = 33;
        public static readonly int SHIKAKE34 = 34;
        public static readonly int SHIKAKE35 = 35;
        public static readonly int SHIKAKE36 = 36;
    }

    //　イベント情報
    public static class EventInfo
    {
        /// <summary>
        /// Flag values stored per event in eventInfo. The hint logic treats OFF as a step not yet
        /// done.
        /// </summary>
        public static readonly int OFF = 0;
        public static readonly int ON = 1;
    }

    //　言語
    public static class Language
    {
        /// <summary>
        /// Compared against ApplicationController.language. The boards check only ARABIC, swapping
        /// normal text objects for separate Arabic image objects.
        /// </summary>
        public static readonly int ENGLISH = 0;
        public static readonly int JAPANESE = 1;
        public static readonly int CHINESE_SIMPLIFIED = 2;
        public static readonly int CHINESE_TRADITIONAL = 3;
        public static readonly int KOREAN = 4;
        public static readonly int SPANISH = 5;
        public static readonly int GERMAN = 6;
        public static readonly int FRENCH = 7;
        public static readonly int RUSSIAN = 8;
        public static readonly int ITALIAN = 9;
        public static readonly int PORTUGUESE = 10;
        public static readonly int ARABIC = 11;
    }

    //　ズームアイテム画面の表示パターン
    public static class ZoomItemType
    {
        /// <summary>
        /// These share names with ItemInfo but not values: here GET_ITEM is 0 and ZOOM_ITEM is 1,
        /// while in ItemInfo they are 1 and 4, so the two groups must not be mixed.
        /// </summary>
        public static readonly int GET_ITEM = 0;
        public static readonly int ZOOM_ITEM = 1;
    }

    //　卵の状態
    public static class TamagoStatusBreak
    {
        /// <summary>
        /// Two-state code, off 0 and on 1.
        /// </summary>
        public static readonly int OFF = 0;
        public static readonly int ON = 1;
    }

    //　カーテン
    public static class Curtain
    {
        /// <summary>
        /// Closed is 0 and open is 1.
        /// </summary>
        public static readonly int CLOSE = 0;
        public static readonly int OPEN = 1;
    }

    //　ろうそくの火
    public static class CandleFire
    {
        /// <summary>
        /// Off is 0 and on is 1.
        /// </summary>
        public static readonly int OFF = 0;
        public static readonly int ON = 1;
    }

}
