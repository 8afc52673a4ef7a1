/*
 * Runs an eight-counter lock that yields an item once solved. Each of the eight buttons calls
 * KusuriButtonProc with its index. That method steps the shared ApplicationController.kusuriCount
 * entry from 0 to 9 and back to 0, updates its label, and spawns a dropping prefab. OnOKButton
 * rejects and clears the counts while SHIKAKE24 is OFF, and otherwise compares them with fixed
 * values. A match unlocks, saves SHIKAKE26, hides the puzzle and grants AYASHI_KUSURI. Once
 * SHIKAKE26 is ON, Start hides the puzzle and every input returns early.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen830 : MonoBehaviour
{
    public GameObject m_LockImageObj;
    public GameObject m_Image830aObj;
    public GameObject m_Image830bObj;
    public GameObject m_KusuriButtonObj;
    public GameObject m_KusuriTextObj;
    public GameObject m_KusuriObjPrefab;
    /// <summary>
    /// Label i shows kusuriCount[i]. Start loops over the labels and ClearKusuriCount loops over
    /// the counts, so the two arrays must have the same length.
    /// </summary>
    public Text[] m_KusuriCountText = new Text[8];

    // Start is called before the first frame update
    void Start()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE26] == Const.EventInfo.OFF)
        {
            m_LockImageObj.SetActive(true);
            m_Image830aObj.SetActive(true);
            m_Image830bObj.SetActive(true);
            m_KusuriButtonObj.SetActive(true);
            m_KusuriTextObj.SetActive(true);

            // The counts live in ApplicationController, so values entered earlier reappear when
            // the screen is shown again.
            for (int i = 0; i < m_KusuriCountText.Length; i++)
            {
                m_KusuriCountText[i].text = ApplicationController.kusuriCount[i].ToString();
            }
        }
        else
        {
            m_LockImageObj.SetActive(false);
            m_Image830aObj.SetActive(false);
            m_Image830bObj.SetActive(false);
            m_KusuriButtonObj.SetActive(false);
            m_KusuriTextObj.SetActive(false);
        }
    }

    private void ClearKusuriCount()
    {
        int i;
        for (i = 0; i < ApplicationController.kusuriCount.Length; i++)
        {
            ApplicationController.kusuriCount[i] = 0;
            m_KusuriCountText[i].text = ApplicationController.kusuriCount[i].ToString();
        }
    }

    public void OnKusuriButton1()
    {
        KusuriButtonProc(0);
    }

    private void KusuriButtonProc(int _buttonNo)
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE26] == Const.EventInfo.ON) return;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

        // The stepped value is written back to the shared array before the label is refreshed from
        // it.
        ApplicationController.kusuriCount[_buttonNo] = CountUpKusuri(ApplicationController.kusuriCount[_buttonNo]);

        m_KusuriCountText[_buttonNo].text = ApplicationController.kusuriCount[_buttonNo].ToString();

        GameObject ins;
        // The spawned prefab is parented to this screen at local y 295 and is told which button
        // spawned it.
        ins = Instantiate(m_KusuriObjPrefab, this.gameObject.transform);
        ins.transform.localPosition = new Vector3(0.0f, 295.0f, 0.0f);
        ins.SendMessage("StartDrop", _buttonNo);
    }

    private int CountUpKusuri(int _count)
    {
        // Wraps after 9, so values stay between 0 and 9. For example, three presses starting from
        // 8 give 9, 0, 1.
        _count++;
        if (_count > 9) _count = 0;
        return _count;
    }

    public void OnOKButton()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE26] == Const.EventInfo.ON) return;

        // While SHIKAKE24 is OFF, every entry fails, even the correct one, with the fail sound and
        // a reset.
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE24] == Const.EventInfo.OFF)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");

            ClearKusuriCount();
        }
        else
        {
            // All eight counts must match these values in this order. Any single mismatch goes to
            // the reset branch.
            if ((ApplicationController.kusuriCount[0] == 0)
                && (ApplicationController.kusuriCount[1] == 1)
                && (ApplicationController.kusuriCount[2] == 4)
                && (ApplicationController.kusuriCount[3] == 0)
                && (ApplicationController.kusuriCount[4] == 3)
                && (ApplicationController.kusuriCount[5] == 2)
                && (ApplicationController.kusuriCount[6] == 1)
                && (ApplicationController.kusuriCount[7] == 3))
            {
                m_LockImageObj.SendMessage("UnlockKey");
                // Sets and saves the flag before granting the item, so reloading never shows the
                // puzzle again.
                ApplicationController.eventInfo[Const.Event.SHIKAKE26] = Const.EventInfo.ON;
                GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
                m_Image830aObj.SetActive(false);
                m_Image830bObj.SetActive(false);
                m_KusuriButtonObj.SetActive(false);
                m_KusuriTextObj.SetActive(false);
                GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.AYASHI_KUSURI);
            }
            else
            {
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
                ClearKusuriCount();
            }
        }
    }

    /// <summary>
    /// Buttons 2 to 8 map to indexes 1 to 7.
    /// </summary>
    public void OnKusuriButton2()
    {
        KusuriButtonProc(1);
    }

    public void OnKusuriButton3()
    {
        KusuriButtonProc(2);
    }

    public void OnKusuriButton4()
    {
        KusuriButtonProc(3);
    }

    public void OnKusuriButton5()
    {
        KusuriButtonProc(4);
    }

    public void OnKusuriButton6()
    {
        KusuriButtonProc(5);
    }

    public void OnKusuriButton7()
    {
        KusuriButtonProc(6);
    }

    public void OnKusuriButton8()
    {
        KusuriButtonProc(7);
    }
}
