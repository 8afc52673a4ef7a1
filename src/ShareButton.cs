/*
 * Shares a localized message and a bundled image through the Android share sheet. Each enable sets
 * the button sprite and loads the image from Resources. A tap plays a sound and a punch animation,
 * and when that completes, PostNativeShare builds the text with GetShareMessage and passes the
 * text and image to AndroidSocialGate.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShareButton : MonoBehaviour
{
    public GameObject m_ShareImageObj;

    public Image m_ShareButtonImage;
    public Sprite m_AppleShareImage;
    public Sprite m_GoogleShareImage;

    Texture2D m_ShareImage;
    /// <summary>
    /// Blocks repeat taps. It is cleared before sharing starts rather than after, so the button is
    /// live again as soon as the animation ends.
    /// </summary>
    bool m_OnButton;

    void OnEnable()
    {
        m_ShareButtonImage.sprite = m_GoogleShareImage;
        // Loaded again on every enable. If the asset is missing or is not a Texture2D, the field
        // ends up null.
        m_ShareImage = Resources.Load("Share/shareImage") as Texture2D;
    }

    public void OnShareButton()
    {
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        m_ShareImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            m_OnButton = false;
            this.PostNativeShare();
        });
    }

    // ネイティブシェア処理
    void PostNativeShare()
    {
        //シェアするメッセージ作成
        string shareMessage = this.GetShareMessage();

        AndroidSocialGate.StartShareIntent("Hello Share Intent", shareMessage, m_ShareImage, string.Empty);
    }

    string GetShareMessage()
    {
        string shareMessage = string.Empty;
        
        // Each appended piece starts with a space, so plain concatenation keeps the title, the
        // link text and the hashtags apart.
        var urlString = " iOS[https://goo.gl/example1] Android[https://goo.gl/example2]";
        var hashTag1 = " #milavo";
        var hashTag2 = " #脱出ゲーム";

        // Picks the title for the current language; any language without its own branch gets the
        // English title from the final else.
        if (ApplicationController.language == Const.Language.JAPANESE)
        {
            shareMessage = "脱出ゲーム ドクターＪのロボット研究所";
        }
        else if (ApplicationController.language == Const.Language.CHINESE_SIMPLIFIED)
        {
            shareMessage = "逃脱游戏 机器人研究所";
        }
        else if (ApplicationController.language == Const.Language.CHINESE_TRADITIONAL)
        {
            shareMessage = "逃脫遊戲 機器人研究所";
        }
        else if (ApplicationController.language == Const.Language.KOREAN)
        {
            shareMessage = "탈출 게임 로보틱스 연구소";
        }
        else if (ApplicationController.language == Const.Language.SPANISH)
        {
            shareMessage = "Escape Juego Instituto de Robótica";
        }
        else if (ApplicationController.language == Const.Language.GERMAN)
        {
            shareMessage = "Flucht Spiel Robotik-Institut";
        }
        else if (ApplicationController.language == Const.Language.FRENCH)
        {
            shareMessage = "Escape Game Institut de robotique";
        }
        else if (ApplicationController.language == Const.Language.RUSSIAN)
        {
            shareMessage = "Побег игры Институт робототехники";
        }
        else if (ApplicationController.language == Const.Language.ITALIAN)
        {
            shareMessage = "Escape Game Istituto di Robotica";
        }
        else if (ApplicationController.language == Const.Language.PORTUGUESE)
        {
            shareMessage = "Escape Jogo Instituto de Robótica";
        }
        else if (ApplicationController.language == Const.Language.ARABIC)
        {
            shareMessage = "الهروب لعبة: معهد الروبوتات";
        }
        else
        {
            shareMessage = "Escape Game : Robotics Institute";
        }

        // Only Japanese gets the second hashtag. For German, the result is the German title, then
        // the link text, then the first hashtag.
        if (ApplicationController.language == Const.Language.JAPANESE)
        {
            return shareMessage + urlString + hashTag1 + hashTag2;
        }
        else
        {
            return shareMessage + urlString + hashTag1;
        }
    }
}
