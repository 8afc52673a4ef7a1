using UnityEngine;

public class GameplayController : MonoBehaviour
{
    /// <summary> アイテムのプレハブをアタッチします。 </summary>
    public GameObject m_ItemObj;
    /// <summary> サウンドオーディオソースをアタッチします。 </summary>
    public AudioSource m_AudioSource;

    /// <summary> アイテムのスプライトをアタッチします。 </summary>
    public Sprite[] m_ItemSprite = new Sprite[20];
    private bool m_OnSpotSound = false;
    private float m_Timer = 0;

    /// <summary> Update:
    /// 効果音再生中の経過時間を演算する関数
    /// </summary>
    void Update()
    {
        //　効果音再生中の場合
        if (m_OnSpotSound)
        {
            //　経過時間をカウントする
            m_Timer += Time.deltaTime;
            if (m_Timer >= 40f)
            {
                m_Timer = 0;
            }
        }
    }

    /// <summary> GameStart:
    /// ゲームを開始するときの処理を行う関数
    /// </summary>
    void GameStart()
    {
        //　ゲーム開始時の初期化を行う
        GameObject.FindWithTag("PanelWall").SendMessage("GameStartInitProc");

		//　再開時の「選択中」「ズーム中」のアイテムを通常状態にする
		for (int i = 0; i < ApplicationController.itemInfo.Length; i++)
        {
            if (ApplicationController.itemInfo[i] == Const.ItemInfo.SELECT_ITEM || ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM)
            {
                ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
            }
        }

        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームを空にする
        ClearItemFrame();

        //　音楽を再生する
        PlayMusic();

    }

    /// <summary> PlayMusic:
    /// 音楽を再生する関数
    /// </summary>
    void PlayMusic()
    {
        //　オーディオソースが停止中の場合
        if (!m_AudioSource.isPlaying)
        {
            //　オーディオソースを再生
            m_AudioSource.Play();
        }
    }

    /// <summary> StopMusic:
    /// 音楽を停止する関数
    /// </summary>
    void StopMusic()
    {
        //　オーディオソースが再生中の場合
        if (m_AudioSource.isPlaying)
        {
            //　オーディオソースを停止
            m_AudioSource.Stop();
            //　背景音が発生中なら停止
            m_OnSpotSound = false;
        }
    }

    /// <summary> StartSpotSound タイマーをスタートさせる </summary>
    void StartSpotSound()
    {
        //　タイマーに初期値をセットしてスタートさせます
        m_Timer = 90f;
        m_OnSpotSound = true;
    }

    /// <summary> StopSpotSound タイマーをストップさせる </summary>
    void StopSpotSound()
    {
        m_OnSpotSound = false;
    }

    /// <summary> GetItemImage
    /// アイテムNoからスプライトを返す関数
    /// </summary>
    public Sprite GetItemImage(int _itemNo)
    {
        return m_ItemSprite[_itemNo];
    }

    /// <summary> GetItem:
    /// アイテムを取得したときの処理を行う関数
    /// </summary>
    void GetItem(int _itemNo)
    {
        //　アイテムゲット時の効果音を再生
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayGetItemSound");

        //　アイテム情報を「ゲット」に更新
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームにアイテムを表示
        m_ItemObj.SendMessage("GetItem", _itemNo);
    }

    /// <summary> GetAgainItem:
    /// アイテムを再取得したときの処理を行う関数
    /// </summary>
    void GetAgainItem(int _itemNo)
    {
        //　アイテム情報を「ゲット」に更新
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームにアイテムを表示
        m_ItemObj.SendMessage("GetAgainItem", _itemNo);
    }

    /// <summary> ChangeItemImage:
    /// アイテムフレームに指定したTBLNoのアイテムを表示する関数
    /// </summary>
    void ChangeItemImage(int _TBLNo)
    {
        //　アイテムフレームに指定したTBLNoのアイテムを表示
        m_ItemObj.SendMessage("SetItemField", _TBLNo);
    }

    /// <summary> ClearItemFrame:
    /// アイテムフレームを全クリアす関数
    /// </summary>
    void ClearItemFrame()
    {
        //　アイテムフレームをクリア
        m_ItemObj.SendMessage("ClearFrameImage");
    }

    /// <summary> UseItem: アイテムを使用したときの関数
    /// アイテム情報を更新し、アイテムフレームに通知する
    /// </summary>
    void UseItem(int _itemNo)
    {
        //　アイテム情報を「ゲット」に更新
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームに通知
        m_ItemObj.SendMessage("UseItem", _itemNo);
    }

    /// <summary> PutItem: アイテムを配置したときの関数
    /// アイテム情報を更新し、アイテムフレームに通知する
    /// </summary>
    void PutItem(int _itemNo)
    {
        //　アイテム情報を更新する
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.PUT_ITEM;
        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームに通知
        m_ItemObj.SendMessage("PutItem", _itemNo);
    }

    /// <summary> DeleteItem: アイテムを消滅させるときの関数
    /// アイテム消滅音は呼び出し側でセットする
    /// </summary>
    void DeleteItem(int _itemNo)
    {
        //　アイテム情報を「消滅」に更新
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.DELETE_ITEM;
        //　アイテム情報を保存する
        SaveItemInfo();

        //　アイテムフレームに通知
        m_ItemObj.SendMessage("DeleteItem", _itemNo);
    }

    /// <summary> SaveEventInfo:
    /// イベント情報をPlayerPrefsにセーブする関数
    /// </summary>
    void SaveEventInfo()
    {
        string _wkEventInfo = ApplicationController.eventInfo[0].ToString();
        for (int i = 1; i < ApplicationController.eventInfo.Length; i++)
        {
            _wkEventInfo += ApplicationController.eventInfo[i].ToString();
        }
        PlayerPrefs.SetString(Const.PlayerPrefsKey.EventInfo, _wkEventInfo);
        PlayerPrefs.Save();
    }

    /// <summary> SaveItemInfo:
    /// アイテム情報をPlayerPrefsにセーブする関数
    /// </summary>
    void SaveItemInfo()
    {
        string _wkItemInfo = ApplicationController.itemInfo[0].ToString();
        for (int i = 1; i < ApplicationController.itemInfo.Length; i++)
        {
            _wkItemInfo += ApplicationController.itemInfo[i].ToString();
        }
        PlayerPrefs.SetString(Const.PlayerPrefsKey.ItemInfo, _wkItemInfo);
        PlayerPrefs.Save();
    }

}
