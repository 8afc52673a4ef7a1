/*
 * Picks the hint that fits the player's progress and shows it. Start runs SetHintNo, stores the
 * result in ApplicationController.hintNo, reports it as a "Hint" custom event through Unity
 * Analytics, and instantiates the matching prefab as a child of this board at a 50-unit upward
 * offset. Awake only raises and enlarges the background on 3:4 screens. Closing plays the tap
 * sound and a punch tween, then destroys the board.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary> ヒントボードに付与するスクリプト </summary>
public class HintBoard : MonoBehaviour
{
    /// <summary> ボードのBGをアタッチします。 </summary>
    public GameObject m_BGObj;
    /// <summary> 閉じるゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_CloseImageObj;

    /// <summary> ヒントごとのプレハブをアタッチします。 </summary>
    public GameObject[] m_HintPrefab = new GameObject[29];

    /// <summary>
    /// Index into m_HintPrefab, chosen once in Start.
    /// </summary>
    private int m_HintNo;     //　現在のヒントNo

    /// <summary> Awake:  初期化設定 </summary>
    void Awake()
    {
        //　アスペクト比が3:4の場合
        if (ApplicationController.onAspect34)
        {
            //　ボードの背景位置を少し上ヘ調整
            m_BGObj.transform.localPosition = new Vector3(0f, 80f, 0f);
            //　ボードの背景高さを少し拡大
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860f, 990f);
        }
    }

    /// <summary>
    /// Order matters: SetHintNo must finish before hintNo is stored, the event is sent and the
    /// prefab is chosen.
    /// </summary>
    void Start()
    {
        // If no check in SetHintNo matches, meaning every tested step is done, m_HintNo stays 0
        // and prefab 0 is shown.
        m_HintNo = 0;
        //　ヒントNoをセットする
        SetHintNo();
        //　ヒントNoをApplicationControllerにセット(ゲーム再開時に使用)
        ApplicationController.hintNo = m_HintNo;

        //　UserEvent
        string _userEventName = "Hint";
        // The parameter dictionary carries the chosen hint number under the key "HintNo".
        Dictionary<string, object> _parameters = new Dictionary<string, object>();
        // The value is boxed as an int into the object-typed dictionary.
        _parameters.Add("HintNo", m_HintNo);
        // Sent each time a hint board opens, so repeated opens report repeated events.
        Analytics.CustomEvent(_userEventName, _parameters);

        //　ヒントプレハブを生成
        GameObject _hintObj = Instantiate(m_HintPrefab[m_HintNo]);
        //　親情報をこのボードのゲームオブジェクトに設定
        _hintObj.transform.SetParent(this.gameObject.transform, false);
        //　親ゲームオブジェクトからの相対的な場所を指定する
        _hintObj.transform.localPosition = new Vector3(0f, 50f, 0f);
    }

    /// <summary>
    /// The checks run in order and the first one that is true sets the number, so a new check must
    /// go where its step falls in the sequence. Most checks test for NO_ITEM or OFF, but the second
    /// FUSE check tests for anything other than DELETE_ITEM. Numbers do not always follow the chain
    /// order: the SHIKAKE36 check gives 33 and sits between 16 and 17. Because numbers up to 33 are
    /// set, m_HintPrefab as set in the inspector needs at least 34 entries.
    /// </summary>
    void SetHintNo()
    {
        //　アイテムチーズ1もない場合
        if (ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.NO_ITEM)
        {
            // CHEESE1 not yet obtained gives hint 1. If CHEESE1 is obtained but KEY_ROYA is still
            // NO_ITEM, the next check gives 2.
            m_HintNo = 1;           
        }
        else if (ApplicationController.itemInfo[Const.Item.KEY_ROYA] == Const.ItemInfo.NO_ITEM)
        {
            //　アイテムロイヤルキーがない
            m_HintNo = 2;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE3] == Const.EventInfo.OFF)
        {
            //　前方奥にある明かりを観察し終えていない
            m_HintNo = 3;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE4] == Const.EventInfo.OFF)
        {
            //　前方奥にある鍵穴を観察し終えていない
            m_HintNo = 4;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE5] == Const.EventInfo.OFF)
        {
            //　目玉置き場を観察し終えていない
            m_HintNo = 5;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE6] == Const.EventInfo.OFF)
        {
            //　目玉穴を観察し終えていない
            m_HintNo = 6;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE7] == Const.EventInfo.OFF)
        {
            //　前方奥にある鍵穴を正しく回さしていない
            m_HintNo = 7;
        }
        else if (ApplicationController.itemInfo[Const.Item.FUSE] == Const.ItemInfo.NO_ITEM)
        {
            //　ロイヤルキーを入手後、ヒューズを入手してない
            m_HintNo = 8;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF)
        {
            //　燭台スペースを観察し終えていない
            m_HintNo = 9;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF)
        {
            //　紙燭を観察し終えていない
            m_HintNo = 10;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.OFF)
        {
            //　スイッチを観察し終えていない
            m_HintNo = 11;
        }
        else if (ApplicationController.itemInfo[Const.Item.BARUBU] == Const.ItemInfo.NO_ITEM)
        {
            //　ヒューズを入替後、バルブを入手してない
            m_HintNo = 12;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.OFF)
        {
            //　蝋燭を観察し終えていない
            m_HintNo = 13;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.OFF)
        {
            //　ルン差しを観察し終えて折り、燭台にバルブを設置していない
            m_HintNo = 14;
        }
        else if (ApplicationController.itemInfo[Const.Item.FUSE] != Const.ItemInfo.DELETE_ITEM)
        {
            //　ルン差し上のヒューズを取っていない
            m_HintNo = 15;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE16] == Const.EventInfo.OFF)
        {
            //　前方奥にある鍵穴に左右のロイヤルキームを差し終えていない
            m_HintNo = 16;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE36] == Const.EventInfo.OFF)
        {
            //　見てはいけないを観察し終えて折、鍵穴を回してない
            m_HintNo = 33;
        }
        else if (ApplicationController.itemInfo[Const.Item.MEMO] == Const.ItemInfo.NO_ITEM)
        {
            //　逆円錐ブロックを入手後、メモを入手してない
            m_HintNo = 17;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE19] == Const.EventInfo.OFF)
        {
            //　下側奥の明かりを観察し終えていない
            m_HintNo = 18;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE20] == Const.EventInfo.OFF)
        {
            //　下側奥の鍵穴を観察し終えていない
            m_HintNo = 19;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE21] == Const.EventInfo.OFF)
        {
            //　鍵爪を観察し終えていない
            m_HintNo = 20;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE22] == Const.EventInfo.OFF)
        {
            //　クロスバーラッチを観察し終えてていない
            m_HintNo = 21;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE23] == Const.EventInfo.OFF)
        {
            //　コグホイールを観察し終えていない
            m_HintNo = 22;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE24] == Const.EventInfo.OFF)
        {
            //　下側奥のカードリーダーを観察し終えていない
            m_HintNo = 23;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE26] == Const.EventInfo.OFF)
        {
            //　左壁面を観察し終えて折、USBをリートすてない
            m_HintNo = 24;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE27] == Const.EventInfo.OFF)
        {
            //　左奥にある鍵穴を観察し終えていない
            m_HintNo = 25;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE28] == Const.EventInfo.OFF)
        {
            //　左奥にある鍵穴に変な薬をかけ終えていない
            m_HintNo = 26;
        }
        else if (ApplicationController.itemInfo[Const.Item.LAST_KEY] == Const.ItemInfo.NO_ITEM)
        {
            //　ラストキーを入手していない
            m_HintNo = 27;
        }
        else if (ApplicationController.eventInfo[Const.Event.DOOR] == Const.EventInfo.OFF)
        {
            //　ラストキーを入手後、ドアを開けない
            m_HintNo = 28;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE34] == Const.EventInfo.OFF)
        {
            //　前方手前の明かりを観察しおえていない
            m_HintNo = 29;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE31] == Const.EventInfo.OFF)
        {
            //　親円錐ブロックを観察しおえていない
            m_HintNo = 30;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE35] == Const.EventInfo.OFF)
        {
            //　前方手前の小窓を観察しおえていない
            m_HintNo = 31;
        }
        else if (ApplicationController.eventInfo[Const.Event.SHIKAKE32] == Const.EventInfo.OFF)
        {
            //　テーブルの下にある、たるを観察しおえていない
            m_HintNo = 32;
        }
    }

    //　閉じる操作
    public void OnCloseButton()
    {
        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        //　閉じるボタンの画像を拡大縮小させる
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　ヒントボードを閉じる
            Destroy(this.gameObject);
        });
    }
}
