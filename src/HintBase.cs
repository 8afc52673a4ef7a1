/*
 * Drives page flipping inside one hint panel. Start hides every page in m_PageObj, shows the start
 * page, and sets the right, left and answer buttons to fit that page. Each button tap plays the
 * tap sound and a punch-scale tween, and the page swap or board request runs when the tween
 * completes, while m_OnButton blocks further taps. With m_OnEvent set, reaching a listed page
 * turns on the paired flag in ApplicationController.eventInfo and asks the GameController-tagged
 * object to save it.
 */
using UnityEngine;
using DG.Tweening;

/// <summary> ヒントボード中のヒント画像で使用するスクリプト</summary>
public class HintBase : MonoBehaviour
{
    /// <summary> ヒントページを変更するスクリーンNoを設定します。スタートページを変更しない場合は0を設定してください。 </summary>
    public int m_HintScreenNo;
    /// <summary> スクリーンNoと一致したらセットするスタートページNoを設定します。 </summary>
    public int m_StartPageNo;
    /// <summary> 回答ボタンを表示するなら true を設定します。 </summary>
    public bool m_OnAnswer;
    /// <summary> イベントをセットするなら true を設定します。 </summary>
    public bool m_OnEvent;

    /// <summary> 表示するページのゲームオブジェクトをアタッチします。
    /// 配列1番に1ページを設定、配列2番に2ページを設定します。
    /// </summary>
    public GameObject[] m_PageObj = new GameObject[2];

    /// <summary> イベントNoを設定します。 </summary>
    public int[] m_EventNo = new int[1];
    /// <summary> イベント情報を保存するページNoを設定 </summary>
    public int[] m_SaveEventPageNo = new int[1];

    /// <summary>
    /// This index is zero-based, while m_StartPageNo and m_SaveEventPageNo hold one-based page
    /// numbers.
    /// </summary>
    private int m_PageNo = 0;   //　現在のページNo
    /// <summary>
    /// Set when a tap starts and cleared in the tween's completion, so taps during the 0.2 second
    /// animation are ignored.
    /// </summary>
    private bool m_OnButton;
    private GameObject m_RightButtonObj;
    private GameObject m_LeftButtonObj;
    private GameObject m_AnswerButtonObj;

    void Start()
    {
        //　ボタンゲームオブジェクトをセット
        m_RightButtonObj = gameObject.transform.Find("HintRightButton").gameObject;
        // Transform.Find searches direct children by name, so each button must be a direct child
        // with exactly this name, or .gameObject fails on the null result.
        m_LeftButtonObj = gameObject.transform.Find("HintLeftButton").gameObject;
        m_AnswerButtonObj = gameObject.transform.Find("HintAnswerButton").gameObject;

        //　ページを全非表示にする
        for (int i = 0; i < m_PageObj.Length; i++)
        {
            // Every element of m_PageObj must be assigned, because each one is deactivated here.
            m_PageObj[i].SetActive(false);
        }

        //　スクリーンNoが一致してスタートページが指定されてる場合
        if (m_HintScreenNo != 0 && ApplicationController.nowScreenNo == m_HintScreenNo)
        {
            // Converts the one-based start page to an index; for example, m_StartPageNo 2 gives
            // index 1. The value must lie between 1 and m_PageObj.Length.
            m_PageNo = m_StartPageNo - 1;
        }
        else
        {
            //　0ページ目からスタート
            m_PageNo = 0;
        }

        //　開始ページを表示
        m_PageObj[m_PageNo].SetActive(true);
        //　ページに沿うようにボタン制御を行う
        SetDispButton();
        //　イベント情報を保存
        SaveEventInfo();
    }

    /// <summary> SetDispButton
    /// ページに沿ったボタンの非表示、表示制御
    /// </summary>
    void SetDispButton()
    {
        //　全ボタンを非表示
        m_RightButtonObj.SetActive(false);
        m_LeftButtonObj.SetActive(false);
        m_AnswerButtonObj.SetActive(false);

        // With two pages _pageMax is 1: page 0 shows only the right button, and page 1 shows left,
        // plus answer when m_OnAnswer is set. With a single page, only the answer button can
        // appear.
        int _pageMax = m_PageObj.Length - 1;

        //　最大ページではない場合
        if (m_PageNo < _pageMax)
        {
            //　次ページボタンを表示
            m_RightButtonObj.SetActive(true);
        }

        //　0ページではない場合
        if (m_PageNo > 0)
        {
            //　前ページボタンを表示する
            m_LeftButtonObj.SetActive(true);
        }

        //　回答ボタンありで、最大ページの場合
        if (m_OnAnswer && m_PageNo == _pageMax)
        {
            //　回答ボタンを表示
            m_AnswerButtonObj.SetActive(true);
        }
    }

    //　次ページ操作
    void OnRightButton()
    {
        //　ロック判定
        if (m_OnButton) { return; }

        // The lock is taken before the tween so a second tap cannot start another page change.
        m_OnButton = true;

        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        //　次ページボタンの画像を拡大縮小させる
        Transform _wkTransform = m_RightButtonObj.transform.Find("RightImageObj").transform;
        // Punches the scale by 0.5 for 0.2 seconds with one vibration and no elasticity, then
        // swaps pages in the completion callback.
        _wkTransform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　現在のページを非表示
            m_PageObj[m_PageNo].SetActive(false);
            // Stays in range because SetDispButton hides the right button on the last page.
            m_PageNo++;
            //　次のページを表示
            m_PageObj[m_PageNo].SetActive(true);
            //　ボタンの制御を行う
            SetDispButton();
            //　イベント情報を保存
            SaveEventInfo();

            // Released only after the new page and buttons are set, so rapid taps cannot skip a
            // page.
            m_OnButton = false;
        });
    }

    /// <summary> SaveEventInfo
    /// イベント情報をPlayerPrefsにセーブ
    /// </summary>
    void SaveEventInfo()
    {

        //　イベント情報を保存しない場合
        if (!m_OnEvent) { return; }
        //　イベント情報保存ページNoが設定されていない
        if (m_SaveEventPageNo[0] == 0) { return; }
        //　保存ページNoとページNoと一致する時、イベントNoのイベント履歴がオフの場合
        for (int i = 0; i < m_SaveEventPageNo.Length; i++)
        {
            // m_EventNo[i] is paired with m_SaveEventPageNo[i]. The OFF check means each flag is
            // set and saved only once. Example: with m_SaveEventPageNo {2} and m_EventNo {9},
            // reaching index 1 sets eventInfo[9] to ON.
            if (m_SaveEventPageNo[i] == m_PageNo + 1 && ApplicationController.eventInfo[m_EventNo[i]] == Const.EventInfo.OFF)
            {
                //　イベント情報を更新
                ApplicationController.eventInfo[m_EventNo[i]] = Const.EventInfo.ON;
                //　イベント情報を保存
                GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
            }
        }
    }

    //　前ページ操作
    void OnLeftButton()
    {
        //　ロック判定
        if (m_OnButton) { return; }

        // Same lock as the right button; both directions share m_OnButton.
        m_OnButton = true;

        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        //　前ページボタンの画像を拡大縮小させる
        Transform _wkTransform = m_LeftButtonObj.transform.Find("LeftImageObj").transform;
        // Same punch tween as the right button, with the page change deferred to completion.
        _wkTransform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　現在のページを非表示
            m_PageObj[m_PageNo].SetActive(false);
            // Moving back does not call SaveEventInfo, so flags are raised only at Start or on
            // forward moves.
            m_PageNo--;
            //　前のページを表示
            m_PageObj[m_PageNo].SetActive(true);
            //　ボタンの制御を行う
            SetDispButton();

            // Unlocks after the earlier page is shown.
            m_OnButton = false;
        });
    }

    //　回答操作
    void OnAnserButton()
    {
        //　ロック判定
        if (m_OnButton) { return; }

        // The lock also stops page buttons from acting while the answer request is sent.
        m_OnButton = true;

        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        //　回答ボタンの画像を拡大縮小させる
        Transform _wkTransform = m_AnswerButtonObj.transform.Find("AnswerImageObj").transform;
        // In debug builds the answer board opens directly; in other builds the ad-watch board is
        // requested instead.
        _wkTransform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            //　回答ボードを開く
            if (Debug.isDebugBuild)
            {
                //　デバッグビルドなら無条件に回答の所へ行く
                GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");
            }
            else
            {
                //　広告視聴後、成功なら回答の所へ行く
                GameObject.FindWithTag("UIController").SendMessage("DispWatchAdsAnswerBoard");
            }

            // The hint board stays open after the request, so the lock is released for further
            // use.
            m_OnButton = false;
        });
    }
}
