/*
 * Adds a blinking tap hint to the base page's language switch. The Image alternates between the
 * off and on sprites every 0.7 seconds, and restarts from the off sprite each time the page is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 遊び方のページ１で使用するスクリプト：親クラスHowToPlayPage継承</summary>
public class HowToPlayPage1 : HowToPlayPage
{
    /// <summary> チュートリアル手表示を切り替えるタップ画像をアタッチします。 </summary>
    public Image m_TapImage;
    /// <summary> チュートリアル画像の手表示に切替えるタップ画像をアタッチします。 </summary>
    public Sprite m_TapSprite;
    /// <summary> チュートリアル画像の手非表示に切替えるタップ画像をアタッチします。 </summary>
    public Sprite m_TapOffSprite;

    private float m_Timer;
    private bool m_OnTap;

    //　OnEnableをオーバーライド
    protected override void OnEnable()
    {
        //　親クラスのOnEnableを呼ぶ
        base.OnEnable();

        //　タイマーを0にしておく
        m_Timer = 0;
        //　非表示画像を設定
        m_TapImage.sprite = m_TapOffSprite;
        //　タップなしにしておく
        m_OnTap = false;
    }

    /// <summary>
    /// Unity calls Update only while the page is active, so hidden pages do not blink.
    /// </summary>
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
            m_Timer = 0;
        }
    }
}
