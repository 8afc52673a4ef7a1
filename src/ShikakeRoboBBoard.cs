/*
 * Collects a four-press color sequence and checks it when OK is pressed. Each of the six color
 * buttons plays a tap sound and stores its code (1–6) in m_AngoTBL at m_AngoIndex; presses after
 * the fourth are not stored. OK requires the SHIKAKE35 event to be ON and then compares the buffer
 * with a fixed sequence. A match sets SHIKAKE32 to ON, saves it, sends DestroyRoboB to every
 * Screen750-tagged object and destroys the board; any other result plays the lock sound and
 * empties the buffer.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//----------------------------------------------
// シカケのロボBボードの情報取得スクリプト
//----------------------------------------------
public class ShikakeRoboBBoard : MonoBehaviour
{
    // 暗号配置テーブル
    private int[] m_AngoTBL = new int[4];

    // 暗号テーブルのインデックス
    private int m_AngoIndex;

    // UIX：閉じるイメージオブジェクト
    public GameObject m_CloseImageObj;

    // UIX：背景オブジェクト
    public GameObject m_BGObj;

    // UIX：二重に処理を行わないフラグ
    private bool m_OnButton;

    // ボタン色
    private const int CONST_RED = 1;
    private const int CONST_BLUE = 2;
    private const int CONST_GREEN = 3;
    private const int CONST_YELLOW = 4;
    private const int CONST_BLACK = 5;
    private const int CONST_PINK = 6;

    // アスペクト比の常時追加対応
    void Awake()
    {
        // When onAspect34 is set, moves the background to y = 105 and resizes it to 860 × 850.
        if (ApplicationController.onAspect34)
        {
            m_BGObj.transform.localPosition = new Vector3(0, 105, 0);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860, 850);
        }
    }

    //----------------------------------------------
    // スタート
    //----------------------------------------------
    void Start()
    {
        // UIX：戻るボタンの非アクティブ
        GameObject uiControllerObj = GameObject.FindWithTag("UIController");
        // Hides the menu button; in this class, only the close button's tween callback sends
        // DispMenuButton.
        uiControllerObj.SendMessage("UnDispMenuButton");

        // Starts with an empty buffer and the write index at slot 0.
        ClearAngoTable();
    }

    //----------------------------------------------
    // 暗号テーブルをクリアする
    //----------------------------------------------
    private void ClearAngoTable()
    {
        // 暗号配置を初期化
        for (int i = 0; i < m_AngoTBL.Length; i++)
        {
            // Zero is not a color code, so an unfilled slot never matches; with only two presses,
            // slots 2 and 3 stay 0 and OK fails.
            m_AngoTBL[i] = 0;
        }

        // 暗号テーブルのインデックスを初期化
        m_AngoIndex = 0;
    }

    //----------------------------------------------
    // OKボタンが押されたときの処理
    //----------------------------------------------
    public void OnOKButton()
    {
        // Once SHIKAKE32 is ON, OK is ignored.
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE32] == Const.EventInfo.ON)
        {
            return;
        }

        // シカケ番号35を解けていない時
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE35] == Const.EventInfo.OFF)
        {
            // エラー音を鳴らす
            GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
            // While SHIKAKE35 is OFF, every entry is rejected and cleared, even the correct
            // sequence.
            audioMixerControllerObj.SendMessage("PlayLockKeySound");

            ClearAngoTable();

            return;
        }

        // 暗号を確認
        if (m_AngoTBL[0] == CONST_GREEN &&
            m_AngoTBL[1] == CONST_RED &&
            m_AngoTBL[2] == CONST_BLACK &&
            m_AngoTBL[3] == CONST_BLUE)
        {
            // 状態を保存
            ApplicationController.eventInfo[Const.Event.SHIKAKE32] = Const.EventInfo.ON;

            // イベント状態を保存
            GameObject gameControllerObj = GameObject.FindWithTag("GameController");
            // Saves the SHIKAKE32 flag just set before the screens are told to drop RoboB.
            gameControllerObj.SendMessage("SaveEventInfo");

            // 後ろに残っているボードを消去
            GameObject[] screenObj = GameObject.FindGameObjectsWithTag("Screen750");
            for (int i = 0; i < screenObj.Length; i++)
            {
                // SendMessage requires a receiver by default, so every Screen750-tagged object
                // should handle DestroyRoboB, or Unity logs an error.
                screenObj[i].SendMessage("DestroyRoboB");
            }

            // ボードを消去
            Destroy(gameObject);
        }
        else
        {
            // エラー音を鳴らす
            GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
            audioMixerControllerObj.SendMessage("PlayLockKeySound");

            // Clears a wrong entry, whether partial or complete, so the next try starts again at
            // slot 0.
            ClearAngoTable();
        }
    }

    //----------------------------------------------
    // 赤ボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonRed()
    {
        ButtonProc(CONST_RED);
    }

    //----------------------------------------------
    // ボタンが押されたときの処理
    //----------------------------------------------
    private void ButtonProc(int _buttonNo)
    {
        // After solving, color presses do nothing and play no sound.
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE32] == Const.EventInfo.ON)
        {
            return;
        }

        // SE再生
        GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
        audioMixerControllerObj.SendMessage("PlayButtonTapSound");

        SetAngo(_buttonNo);
    }

    //----------------------------------------------
    // 暗号を保存
    //----------------------------------------------
    private void SetAngo(int _buttonNo)
    {
        // Once four codes are stored (index 4), further presses still play the tap sound in
        // ButtonProc but are dropped here until OK clears the buffer.
        if (m_AngoIndex > (m_AngoTBL.Length - 1))
        {
            return;
        }
        m_AngoTBL[m_AngoIndex] = _buttonNo;
        m_AngoIndex++;
    }

    //----------------------------------------------
    // 青ボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonBlue()
    {
        ButtonProc(CONST_BLUE);
    }

    //----------------------------------------------
    // 緑ボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonGreen()
    {
        ButtonProc(CONST_GREEN);
    }

    //----------------------------------------------
    // 黄色ボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonYellow()
    {
        ButtonProc(CONST_YELLOW);
    }

    //----------------------------------------------
    // 黒ボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonBlack()
    {
        ButtonProc(CONST_BLACK);
    }

    //----------------------------------------------
    // ピンクボタンが押されたときの処理
    //----------------------------------------------
    public void OnButtonPink()
    {
        ButtonProc(CONST_PINK);
    }

    //----------------------------------------------
    // UIX：閉じるボタンが押されたときの処理
    //----------------------------------------------
    public void OnCloseButton()
    {
        // m_OnButton is never reset, so only the first tap starts the tween; the menu button is
        // shown and the board destroyed when the tween completes.
        if (m_OnButton == true)
        {
            return;
        }
        m_OnButton = true;

        GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
        audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");

        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).
            OnComplete(() =>
        {
            GameObject uiControllerObj = GameObject.FindWithTag("UIController");
            uiControllerObj.SendMessage("DispMenuButton");
            Destroy(gameObject);
        });
    }
}
