/*
 * Blinks a tap image by swapping m_TapImage between two sprites every 0.7 seconds. OnEnable resets
 * it to the off sprite, so each showing starts in the same phase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> チュートリアルボードのタップ表示にアタッチするスクリプト </summary>
public class HintTapImage : MonoBehaviour
{
    /// <summary> 切り替わるタップ画像をアタッチ </summary>
    public Image m_TapImage;
    /// <summary> 表示するタップ画像をアタッチ </summary>
    public Sprite m_TapSprite;
    /// <summary> 非表示にするタップ画像をアタッチ </summary>
    public Sprite m_TapOffSprite;

    private float m_Timer;
    private bool m_OnTap;

    void OnEnable()
    {
        //　タイマーを0にしておく
        m_Timer = 0;
        //　非表示画像を設定
        m_TapImage.sprite = m_TapOffSprite;
        //　タップなしにしておく
        m_OnTap = false;
    }

    void Update()
    {
        //　タイマーを更新
        m_Timer += Time.deltaTime;
        //　経過時間が0.7秒を超えた場合
        if (m_Timer >= 0.7f)
        {
            if (m_OnTap)
            {
                //　タップ中の場合
                m_TapImage.sprite = m_TapOffSprite;
            }
            else
            {
                m_TapImage.sprite = m_TapSprite;
            }
            //　タップ状態を反転
            m_OnTap = !m_OnTap;
            // The timer resets to zero rather than subtracting 0.7, so any frame-time overshoot is
            // dropped each cycle.
            m_Timer = 0;
        }
    }

}
