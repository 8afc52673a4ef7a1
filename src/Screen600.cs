/*
 * Shows neither image while SHIKAKE23 is OFF. It shows the first image when only SHIKAKE23 is ON,
 * and the second image once SHIKAKE24 is also ON.
 */
using UnityEngine;

public class Screen600 : MonoBehaviour
{
    public GameObject m_Image600aObj;
    public GameObject m_Image600bObj;
    // Start is called before the first frame update
    void Start()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE23] == Const.EventInfo.OFF)
        {
            m_Image600aObj.SetActive(false);
            m_Image600bObj.SetActive(false);
        }
        else
        {
            if (ApplicationController.eventInfo[Const.Event.SHIKAKE24] == Const.EventInfo.OFF)
            {
                m_Image600aObj.SetActive(true);
                m_Image600bObj.SetActive(false);
            }
            else
            {
                m_Image600aObj.SetActive(false);
                m_Image600bObj.SetActive(true);
            }
        }
    }
}
