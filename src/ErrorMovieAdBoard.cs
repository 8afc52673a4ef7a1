using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary> 広告が利用できない場合に呼ばれるボードスクリプト </summary>
public class ErrorMovieAdBoard : MonoBehaviour
{
    /// <summary> 閉じるボタンのゲームオブジェクトをアタッチします。 </summary>
    public GameObject m_CloseButtonObj;
    /// <summary> 表示するテキスト①をアタッチします。 </summary>
    public GameObject m_Text1Obj;
    /// <summary> 表示するテキスト②をアタッチします。 </summary>
    public GameObject m_Text2Obj;
    /// <summary> 表示するテキスト①（アラビア語用）をアタッチします。 </summary>
    public GameObject m_ARTextImage1Obj;
    /// <summary> 表示するテキスト②（アラビア語用）をアタッチします。 </summary>
    public GameObject m_ARTextImage2Obj;
    /// <summary> ボードのBGをアタッチします。 </summary>
    public GameObject m_BGObj;

    private bool m_OnButton = false;   //　ボタン操作ロック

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
        //　言語が「アラビア語」の場合
        if (ApplicationController.language == Const.Language.ARABIC)
        {
            //　通常テキストを非表示
            m_Text1Obj.SetActive(false);
            m_Text2Obj.SetActive(false);
            //　アラビア語テキストを表示
            m_ARTextImage1Obj.SetActive(true);
            m_ARTextImage2Obj.SetActive(true);
        }
        else
        {
            //　通常テキストを表示
            m_Text1Obj.SetActive(true);
            m_Text2Obj.SetActive(true);
            //　アラビア語テキストを非表示
            m_ARTextImage1Obj.SetActive(false);
            m_ARTextImage2Obj.SetActive(false);
        }
    }

    /// <summary> OnCloseButton: 閉じるボタン押下時の処理 </summary>
    public void OnCloseButton()
    {
        //　ロック判定
        if (m_OnButton)
        {
            return;
        }

        //　システムボタンのタップ音を鳴らす
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        //　ロックを掛ける
        m_OnButton = true;
        //　ボタンを拡大縮小させてからボードを閉じる
        m_CloseButtonObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });
    }
}
