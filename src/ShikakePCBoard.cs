/*
 * Runs a four-letter dial lock. Paired up and down buttons step each slot's index through an A–Z
 * table with wraparound, but a press only moves the index and shows a pressed look. Update writes
 * the new letter into the slot's Text when the mouse button is released, then restores the idle
 * look. Start restores the four letters from ApplicationController.shikake24Pass and OnDestroy
 * writes them back, so the dial keeps its state between openings. OK compares the letters with
 * m_SeikaiAngo; a match unlocks, records the event as ON and destroys the board, after which no
 * dial or OK input is processed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//----------------------------------------------
// シカケのパソコン基盤ボードの情報取得スクリプト
//----------------------------------------------
public class ShikakePCBoard : MonoBehaviour
{
    // ロックに使うイメージオブジェクト
    public GameObject m_LockImageObj;

    // ボタンイメージ配列
    public Image[] m_ButtonImage = new Image[4];

    // ボタンテキストオブジェクト配列
    public GameObject[] m_ButtonTextObj = new GameObject[4];

    // ボタンテキスト配列
    private Text[] m_ButtonText = new Text[4];

    // 正解暗号
    public string m_SeikaiAngo;

    // ロック解除クリアに使用するイベント番号
    public int m_UnlockEventNo;

    // シカケ番号10の正解ボタンを使用するフラグ
    public bool m_OnSeikaiScreen;

    // 正解したときに移動する先のスクリーン
    public int m_SeikaiScreen;

    // ボタンオフ時のスプライト
    public Sprite m_ButtonOffSprite;

    // ボタンオン時のスプライト
    public Sprite m_ButtonOnSprite;

    // テキスト配列
    private string[] m_CharTBL = {
        "A",  "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
        "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
    };

    // 正解暗号のそれぞれの文字
    private string[] m_SeikaiAngoChar = new string[4];

    // テキスト配列番号
    private int[] m_CharNo = new int[4];

    // UIX：閉じるイメージオブジェクト
    public GameObject m_CloseImageObj;

    // UIX：背景オブジェクト
    public GameObject m_BGObj;

    // UIX：連続タップを無効にするフラグ
    private bool m_OnUpDownButton;

    // UIX：連続タップを無効にするフラグ
    private bool m_OnCloseButton;

    // 暗号のタップしたボタン番号
    private int m_TapButtonNo;

    // アスペクト比の常時追加対応
    void Awake()
    {
        // When ApplicationController.onAspect34 is set, the background is moved to y = 105 and
        // resized to 860 × 850; this runs in Awake, before Start.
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
        for (int i = 0; i < m_ButtonTextObj.Length; i++)
        {
            // Caches each slot's Text component. m_ButtonText is fixed at four entries and is
            // indexed in step with m_ButtonTextObj, so the two arrays must list the slots in the
            // same order.
            m_ButtonText[i] = m_ButtonTextObj[i].GetComponent<Text>();
        }

        // UIX：戻るボタンの非アクティブ
        GameObject uiControllerObj = GameObject.FindWithTag("UIController");
        // Hides the menu button while the board is open; it is shown again by the close button, or
        // on success when m_OnSeikaiScreen is set.
        uiControllerObj.SendMessage("UnDispMenuButton");

        // 暗号のテキストを初期値にする
        for (int i = 0; i < m_ButtonText.Length; i++)
        {
            // Restores the saved letters one character per slot, so shikake24Pass must hold at
            // least four characters at this point.
            m_ButtonText[i].text = ApplicationController.shikake24Pass.Substring(i, 1);
        }

        // 正解暗号のそれぞれの文字を切り出して保存
        for (int i = 0; i < m_SeikaiAngoChar.Length; i++)
        {
            // Splits the answer into single-character strings for the per-slot comparison in
            // CheckText; m_SeikaiAngo needs at least four characters.
            m_SeikaiAngoChar[i] = m_SeikaiAngo.Substring(i, 1);
        }

        // セットされているテキストに該当するTBL番号を保存
        for (int i = 0; i < m_ButtonText.Length; i++)
        {
            for (int j = 0; j < m_CharTBL.Length; j++)
            {
                // Finds each restored letter's position in m_CharTBL so the buttons step from it;
                // a slot showing "C" gets index 2. A letter not in the table leaves that index at
                // its default 0.
                if (m_CharTBL[j] == m_ButtonText[i].text)
                {
                    m_CharNo[i] = j;
                    break;
                }
            }
        }

        // Starts with every button in its off sprite and default label position.
        InitProc();
    }

    //----------------------------------------------
    // 初期処理
    //----------------------------------------------
    private void InitProc()
    {
        // ボタンイメージをOFFにしておく
        for (int i = 0; i < m_ButtonImage.Length; i++)
        {
            // Puts every button back to the off sprite. Runs at start and after Update commits a
            // tap, undoing what SetImageButtonOn changed.
            m_ButtonImage[i].sprite = m_ButtonOffSprite;
        }

        // ボタンのテキストを初期位置に戻しておく
        m_ButtonTextObj[0].transform.localPosition = new Vector3(-210, 0, 0);
        // Absolute positions 140 units apart (-210, -70, 70, 210) replace any offset
        // SetImageButtonOn added, so repeated taps never make the labels drift.
        m_ButtonTextObj[1].transform.localPosition = new Vector3(-70, 0, 0);
        m_ButtonTextObj[2].transform.localPosition = new Vector3(70, 0, 0);
        m_ButtonTextObj[3].transform.localPosition = new Vector3(210, 0, 0);
    }

    //----------------------------------------------
    // 暗号を保存する
    //----------------------------------------------
    void OnDestroy()
    {
        // Joins the four shown letters in slot order into shikake24Pass for Start to restore next
        // time; slots showing A, B, C, D are saved as "ABCD".
        ApplicationController.shikake24Pass = m_ButtonText[0].text;

        for (int i = 1; i < m_ButtonText.Length; i++)
        {
            ApplicationController.shikake24Pass += m_ButtonText[i].text;
        }
    }

    //----------------------------------------------
    // アップデート
    //----------------------------------------------
    void Update()
    {
        // Taps are committed only while the unlock event is still OFF.
        if (ApplicationController.eventInfo[m_UnlockEventNo] == Const.EventInfo.OFF)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (m_OnUpDownButton == true)
                {
                    // On release of the primary mouse button, the flag is cleared, slot
                    // m_TapButtonNo receives the letter at its current table index, and InitProc
                    // restores the idle look.
                    m_OnUpDownButton = false;

                    // 選択された文字をテキストに反映する
                    m_ButtonText[m_TapButtonNo].text = m_CharTBL[ m_CharNo[m_TapButtonNo] ];

                    // 初期化
                    InitProc();
                }
            }
        }
    }

    //----------------------------------------------
    // 上ボタン１が押されたときの処理
    //----------------------------------------------
    public void OnUpButton1()
    {
        DropUpText(0);
    }

    //----------------------------------------------
    // テキストを上にドロップする
    //----------------------------------------------
    private void DropUpText(int _textNo)
    {
        // ロック解除済みならテキストを操作できない
        if (ApplicationController.eventInfo[m_UnlockEventNo] == Const.EventInfo.ON)
        {
            // Once the unlock event is ON, the dial is frozen: no sound, no index change and no
            // pressed look.
            return;
        }

        // Tells Update to commit this tap at the next mouse-button release.
        m_OnUpDownButton = true;

        // ボタン効果音を鳴らす
        GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
        audioMixerControllerObj.SendMessage("PlayButtonTapSound");

        // 押されたボタン番号を記憶しておく
        m_TapButtonNo = _textNo;

        // 指定された番号のTBLの番号をインクリメントする
        m_CharNo[_textNo]++;
        // Steps forward with wraparound: index 25 ("Z") becomes 26, which is past the last entry,
        // so it resets to 0 ("A").
        if (m_CharNo[_textNo] > (m_CharTBL.Length - 1))
        {
            m_CharNo[_textNo] = 0;
        }

        // ボタンイメージをオンにする
        SetImageButtonOn(_textNo);
    }

    //----------------------------------------------
    // ボタンイメージをオンにする
    //----------------------------------------------
    private void SetImageButtonOn(int _textNo)
    {
        // ボタンイメージをオンにする
        m_ButtonImage[_textNo].sprite = m_ButtonOnSprite;

        // テキストを移動する
        Vector3 posTemp = m_ButtonTextObj[_textNo].transform.localPosition;
        // Shifts the label 2 right and 2 down for a pressed look; InitProc later resets it to its
        // absolute position.
        posTemp.x += 2;
        posTemp.y -= 2;
        m_ButtonTextObj[_textNo].transform.localPosition = posTemp;
    }

    //----------------------------------------------
    // 上ボタン２が押されたときの処理
    //----------------------------------------------
    public void OnUpButton2()
    {
        DropUpText(1);
    }

    //----------------------------------------------
    // 上ボタン３が押されたときの処理
    //----------------------------------------------
    public void OnUpButton3()
    {
        DropUpText(2);
    }

    //----------------------------------------------
    // 上ボタン４が押されたときの処理
    //----------------------------------------------
    public void OnUpButton4()
    {
        DropUpText(3);
    }

    //----------------------------------------------
    // 下ボタン１が押されたときの処理
    //----------------------------------------------
    public void OnDownButton1()
    {
        DropDownText(0);
    }

    //----------------------------------------------
    // テキストを下にドロップする
    //----------------------------------------------
    private void DropDownText(int _textNo)
    {
        // ロック解除済みならテキストを操作できない
        if (ApplicationController.eventInfo[m_UnlockEventNo] == Const.EventInfo.ON)
        {
            return;
        }

        m_OnUpDownButton = true;

        // ボタン効果音を鳴らす
        GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
        audioMixerControllerObj.SendMessage("PlayButtonTapSound");

        // 押されたボタン番号を記憶しておく
        m_TapButtonNo = _textNo;

        // 指定された番号のTBLの番号をデクリメントする
        m_CharNo[_textNo]--;
        // Steps backward with wraparound: index 0 ("A") becomes -1 and is reset to 25 ("Z").
        if (m_CharNo[_textNo] < 0)
        {
            m_CharNo[_textNo] = m_CharTBL.Length - 1;
        }

        // ボタンイメージをオンにする
        SetImageButtonOn(_textNo);
    }

    //----------------------------------------------
    // 下ボタン２が押されたときの処理
    //----------------------------------------------
    public void OnDownButton2()
    {
        DropDownText(1);
    }

    //----------------------------------------------
    // 下ボタン３が押されたときの処理
    //----------------------------------------------
    public void OnDownButton3()
    {
        DropDownText(2);
    }

    //----------------------------------------------
    // 下ボタン４が押されたときの処理
    //----------------------------------------------
    public void OnDownButton4()
    {
        DropDownText(3);
    }

    //----------------------------------------------
    // OKボタンが押されたときの処理
    //----------------------------------------------
    public void OnOKButton()
    {
        // A solved lock ignores OK, so the unlock and save in CheckText are not repeated.
        if (ApplicationController.eventInfo[m_UnlockEventNo] == Const.EventInfo.ON)
        {
            return;
        }

        CheckText();
    }

    //----------------------------------------------
    // テキストをチェック
    //----------------------------------------------
    private void CheckText()
    {
        // Compares the slot Texts with the answer characters position by position. All four must
        // match, and Update only changes these Texts on release. On a miss, only the lock sound
        // plays and the letters stay as set.
        if (m_ButtonText[0].text == m_SeikaiAngoChar[0] &&
            m_ButtonText[1].text == m_SeikaiAngoChar[1] &&
            m_ButtonText[2].text == m_SeikaiAngoChar[2] &&
            m_ButtonText[3].text == m_SeikaiAngoChar[3])
        {
            // ロック解除
            m_LockImageObj.SendMessage("UnlockKey");

            // 状態を保存
            ApplicationController.eventInfo[m_UnlockEventNo] = Const.EventInfo.ON;

            // イベント状態を保存
            GameObject gameControllerObj = GameObject.FindWithTag("GameController");
            // Persists the event flag that was just set to ON, through the GameController object.
            gameControllerObj.SendMessage("SaveEventInfo");

            // UIX：暗号盤ボードにシカケ番号10の正解ボタンを使用の時だけ
            if (m_OnSeikaiScreen)
            {
                // 画面スクロールを実施
                GameObject panelWallObj = GameObject.FindWithTag("PanelWall");
                // With m_OnSeikaiScreen set, the wall panel scrolls to screen m_SeikaiScreen and
                // the menu button hidden in Start is shown. The board is destroyed in either case,
                // which runs OnDestroy and saves the letters.
                panelWallObj.SendMessage("OnScreenButton", m_SeikaiScreen);

                // UIX：戻るボタンのアクティブ
                GameObject uiControllerObj = GameObject.FindWithTag("UIController");
                uiControllerObj.SendMessage("DispMenuButton");
            }

            // ボードを消去
            Destroy(gameObject);
        }
        else
        {
            // ロック解除失敗音を鳴らす
            GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
            audioMixerControllerObj.SendMessage("PlayLockKeySound");
        }
    }

    //----------------------------------------------
    // UIX：閉じるボタンが押されたときの処理
    //----------------------------------------------
    public void OnCloseButton()
    {
        // m_OnCloseButton is never cleared, so only the first tap starts the 0.2-second punch
        // tween and the deferred close.
        if (m_OnCloseButton == true)
        {
            return;
        }
        m_OnCloseButton = true;

        GameObject audioMixerControllerObj = GameObject.FindWithTag("AudioMixerController");
        audioMixerControllerObj.SendMessage("PlaySystemButtonTapSound");

        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).
            OnComplete(() =>
        {
            // Runs only after the punch tween completes, so the tap animation plays before the
            // menu button returns and the board is destroyed.
            GameObject uiControllerObj = GameObject.FindWithTag("UIController");
            uiControllerObj.SendMessage("DispMenuButton");
            Destroy(gameObject);
        });
    }
}
