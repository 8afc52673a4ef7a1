/*
 * Pages through five how-to-play pages with left and right buttons that wrap around, and closes
 * the board. Start loads the five assigned page objects into m_PageObjTable. Each tap plays the
 * tap sound and a punch tween, and the page swap or Destroy runs in the tween's completion while
 * m_OnButton blocks other taps. Start does not set which page is visible, so the scene must show
 * page 1 first.
 */
using UnityEngine;
using DG.Tweening;

/// <summary> 遊び方ボード中のボタンで使用するスクリプト</summary>
public class HowToPlayBoard : MonoBehaviour
{
    /// <summary> 遊び方のページ１のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_Page1Obj;
    /// <summary> 遊び方のページ２のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_Page2Obj;
    /// <summary> 遊び方のページ３のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_Page3Obj;
    /// <summary> 遊び方のページ４のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_Page4Obj;
    /// <summary> 遊び方のページ５のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_Page5Obj;
    /// <summary> 左ボタンの画像のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_LeftButtonImageObj;
    /// <summary> 右ボタンの画像のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_RightButtonImageObj;
    /// <summary> 閉じるボタンの画像のゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_CloseImageObj;
    /// <summary> ボードのBGをアタッチします。 </summary>
    public GameObject m_BGObj;

    /// <summary>
    /// Zero-based index into m_PageObjTable, from 0 to 4.
    /// </summary>
    private int m_PageNo;
    private bool m_OnButton = false;
    /// <summary>
    /// Five fixed slots, matching the wrap limits 4 and 0 in the button handlers; adding a page
    /// means changing the array size and both limits.
    /// </summary>
    private GameObject[] m_PageObjTable = new GameObject[5];

    /// <summary> Awake:  初期化設定 </summary>
    void Awake()
    {
        //　アスペクト比が3:4の場合
        if (ApplicationController.onAspect34)
        {
            //　ボードの背景位置を少し上ヘ調整
            m_BGObj.transform.localPosition = new Vector3(0f, 50f, 0f);
            //　ボードの背景高さを少し拡大
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860f, 1060f);
        }
    }

    void Start()
    {
        m_PageNo = 0;

        //　ページテーブルにページのゲームオブジェクトをセットしておく
        m_PageObjTable[0] = m_Page1Obj;
        m_PageObjTable[1] = m_Page2Obj;
        m_PageObjTable[2] = m_Page3Obj;
        m_PageObjTable[3] = m_Page4Obj;
        m_PageObjTable[4] = m_Page5Obj;
    }

    //　左ボタン操作
    public void OnLeftButton()
    {
        //　ロック判定
        if (m_OnButton)
        {
            return;
        }
        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        // The lock is taken after the sound and before the tween, and released in the completion
        // callback.
        m_OnButton = true;
        //　左ボタンの画像を拡大縮小させる
        m_LeftButtonImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　現在の画像を非表示
            m_PageObjTable[m_PageNo].SetActive(false);
            //　表示ページを前にする
            m_PageNo--;
            //　最初の画像より前になった場合
            if (m_PageNo < 0)
            {
                //　最終画像へ
                m_PageNo = 4;
            }
            //　指定した画像を表示
            m_PageObjTable[m_PageNo].SetActive(true);

            // Wrap example: from index 0, left hides page 1 and shows index 4, which is page 5.
            m_OnButton = false;
        });
    }

    //　右ボタン操作
    public void OnRightButton()
    {
        //　ロック判定
        if (m_OnButton)
        {
            return;
        }
        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;
        //　右ボタンの画像を拡大縮小させる
        m_RightButtonImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　現在の画像を非表示
            m_PageObjTable[m_PageNo].SetActive(false);
            //　次の画像へ
            m_PageNo++;
            //　最終画像を超えた場合
            if (m_PageNo > 4)
            {
                //　最初の画像へ
                m_PageNo = 0;
            }
            //　指定した画像を表示
            m_PageObjTable[m_PageNo].SetActive(true);

            // From index 4, right wraps to index 0, which is page 1.
            m_OnButton = false;
        });
    }

    //　閉じる操作
    public void OnCloseButton()
    {
        //　ロック判定
        if (m_OnButton)
        {
            return;
        }
        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        // This lock is never released because the board is destroyed when the tween ends.
        m_OnButton = true;
        //　閉じるボタンの画像を拡大縮小させる
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　ボードを閉じる
            Destroy(this.gameObject);
        });
    }

}
