/*
 * Plays a door-close sound at start and, after three seconds, asks the PanelWall to show screen
 * 913.
 */
using UnityEngine;

public class Screen912 : MonoBehaviour
{
    private float m_Timer;

    // Start is called before the first frame update
    void Start()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayCloseNezumiDoorSound");
    }

    void Update()
    {
        m_Timer += Time.deltaTime;

        // The timer is never reset, so after 3 s the message is sent on every frame while this
        // component keeps updating.
        if(m_Timer >= 3.0f)
        {
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 913);
        }

    }
}
