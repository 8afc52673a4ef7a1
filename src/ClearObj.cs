/*
 * On each enable, shows the Arabic text object when the language is Arabic and the standard text
 * otherwise, so exactly one of them is active.
 */
using UnityEngine;

public class ClearObj : MonoBehaviour
{
    public GameObject m_TextObj;
    public GameObject m_ARTextObj;

    // Use this for initialization
    void OnEnable()
    {
        if (ApplicationController.language == Const.Language.ARABIC)
        {
            m_TextObj.SetActive(false);
            m_ARTextObj.SetActive(true);
        }
        else
        {
            m_TextObj.SetActive(true);
            m_ARTextObj.SetActive(false);
        }
    }
}
