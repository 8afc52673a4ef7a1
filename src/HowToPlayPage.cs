using UnityEngine;
using UnityEngine.UI;

/// <summary> 遊び方ボードのページにアタッチします</summary>
public class HowToPlayPage : MonoBehaviour
{
    /// <summary> 言語によって切り替えたい文字画像をアタッチします </summary>
    public GameObject m_LocalizeObj;
    /// <summary> 言語によって切り替えたい文字画像（アラビア語用）をアタッチします </summary>
    public GameObject m_LocalizeARObj;

    //　有効になった時に呼ばれる関数
    //　ApplicationController.language の値で言語によって使い分ける
    //　表示画像の切り替え
    protected virtual void OnEnable()
    {
        //　アラビア語の場合
        if (ApplicationController.language == Const.Language.ARABIC)
        {
            //　通常テキスト(Graphics)を非表示
            m_LocalizeObj.SetActive(false);
            //　アラビア語テキスト(Graphics_AR)を表示
            m_LocalizeARObj.SetActive(true);
        }
        else
        {
            //　通常テキスト(Graphics)を表示
            m_LocalizeObj.SetActive(true);
            //　アラビア語テキスト(Graphics_AR)を非表示
            m_LocalizeARObj.SetActive(false);
        }
    }

}
