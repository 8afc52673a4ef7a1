/*
 * Runs a two-robot encounter whose progress is saved in SHIKAKE31 (robot A) and SHIKAKE32 (robot
 * B). Start restores one of three states: both robots alive, only B alive and already in its
 * forward pose, or neither alive. While any robot lives it shows the lock image and plays the
 * robot sound. Update plays random idle actions on timers. DestroyRoboA and DestroyRoboB start a
 * defeat: Update waits for the "yarareta" clip to end, blinks the renderer for two seconds, then
 * hides the robot. Defeating A walks B forward through ZenshinRoboB; defeating B shows button 751.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen750 : MonoBehaviour
{
    public GameObject m_LockImageObj;
    public GameObject m_RoboAObj;
    public GameObject m_RoboBObj;
    public Renderer m_RoboARenderer;
    public Renderer m_RoboBRenderer;
    public GameObject m_RoboAButtonObj;
    public GameObject m_RoboBButtonObj;
    public GameObject m_Button751Obj;

    //RoboA
    float m_RoboA_ActionTimer;
    //RoboB
    float m_RoboB_ActionTimer;

    private Animation m_RoboAAnime;
    private Animation m_RoboBAnime;

    private bool m_OnRoboALive;
    private bool m_OnRoboBLive;

    /// <summary>
    /// Set when the defeat clip starts and cleared once it stops, which hands over to the matching
    /// blink phase.
    /// </summary>
    private bool m_OnDestroyRoboA;
    private bool m_OnDestroyRoboB;
    private bool m_OnDeadAnimeRoboA;
    private bool m_OnDeadAnimeRoboB;
    /// <summary>
    /// Shared by both robots' blink phases, so the two phases must not run at the same time.
    /// </summary>
    private float m_DeadAnimeTimer;
    private float m_DeadAnimeNextTime;

    // Start is called before the first frame update
    void Start()
    {
        m_RoboAAnime = m_RoboAObj.GetComponent<Animation>();
        m_RoboBAnime = m_RoboBObj.GetComponent<Animation>();
        // Hides every button first so that only the branch below that applies turns one back on.
        m_RoboAButtonObj.SetActive(false);
        m_RoboBButtonObj.SetActive(false);
        m_Button751Obj.SetActive(false);

        if (ApplicationController.eventInfo[Const.Event.SHIKAKE31] == Const.EventInfo.OFF)
        {
            m_OnRoboALive = true;
            m_OnRoboBLive = true;
            m_RoboAButtonObj.SetActive(true);
        }
        else
        {
            m_OnRoboALive = false;
            if (ApplicationController.eventInfo[Const.Event.SHIKAKE32] == Const.EventInfo.OFF)
            {
                m_OnRoboBLive = true;
                m_RoboBButtonObj.SetActive(true);
                // This is the same pose ZenshinRoboB tweens B into, so reloading after A's defeat
                // shows B already moved forward.
                m_RoboBObj.transform.localPosition = new Vector3(71.0f, -169.0f, -200.0f);
                m_RoboBObj.transform.localScale = new Vector3(240.0f, 240.0f, 240.0f);
            }
            else
            {
                m_OnRoboBLive = false;
                m_Button751Obj.SetActive(true);
            }
        }

        m_RoboAObj.SetActive(m_OnRoboALive);
        m_RoboBObj.SetActive(m_OnRoboBLive);

        // The lock image and the robot sound stay only while at least one robot is alive.
        if (m_OnRoboALive || m_OnRoboBLive)
        {
            m_LockImageObj.SetActive(true);
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayRoboSound");
        }
        else
        {
            m_LockImageObj.SetActive(false);
        }
    }

    private void Update()
    {
        if (m_OnRoboALive)
        {
            m_RoboA_ActionTimer += Time.deltaTime;
            // Random.Range with ints excludes the upper bound, so the result is 0, 1 or 2. A 0
            // plays action1, a 1 plays action2, and a 2 plays nothing, so about one check in three
            // is skipped. The queued idle clip resumes after the action.
            if (m_RoboA_ActionTimer >= 5.0f)
            {
                int num = Random.Range(0, 3);
                if (num == 0)
                {
                    m_RoboAAnime.Play("action1");
                    m_RoboAAnime.PlayQueued("idle");
                }
                else if (num == 1)
                {
                    m_RoboAAnime.Play("action2");
                    m_RoboAAnime.PlayQueued("idle");
                }
                // Resetting to 0 drops any overshoot; for example, 5.02 s becomes 0 rather than
                // 0.02.
                m_RoboA_ActionTimer = 0;
            }
        }

        // IsPlaying is already true in the frame DestroyRoboA calls Play, so this waits until the
        // whole "yarareta" clip has finished.
        if (m_OnDestroyRoboA && !(m_RoboAAnime.IsPlaying("yarareta")))
        {
            m_OnDestroyRoboA = false;
            m_DeadAnimeTimer = 0.0f;
            m_DeadAnimeNextTime = 0.0f;
            m_OnDeadAnimeRoboA = true;
        }

        if (m_OnDeadAnimeRoboA)
        {
            m_DeadAnimeTimer += Time.deltaTime;
            // Blink trace: NextTime starts at 0, so the first frame turns the renderer off. After
            // that it toggles each time the timer passes 0.2, 0.4 and so on, which gives about ten
            // toggles over 2 s. Only one toggle happens per frame, so a slow frame delays the
            // later toggles.
            if (m_DeadAnimeTimer > m_DeadAnimeNextTime)
            {
                m_RoboARenderer.enabled = !m_RoboARenderer.enabled;
                m_DeadAnimeNextTime += 0.2f;
            }

            // After 2 s, A and the lock image are hidden and B starts walking. ZenshinRoboB shows
            // the lock image again when the walk ends.
            if (m_DeadAnimeTimer >= 2.0f)
            {
                m_OnDeadAnimeRoboA = false;
                m_RoboAObj.SetActive(false);
                m_LockImageObj.SetActive(false);

                ZenshinRoboB();
            }
        }

        if (m_OnRoboBLive)
        {
            m_RoboB_ActionTimer += Time.deltaTime;
            // B checks for an idle action every 6 s and uses the same three-way choice as A.
            if (m_RoboB_ActionTimer >= 6.0f)
            {
                int num = Random.Range(0, 3);
                if (num == 0)
                {
                    m_RoboBAnime.Play("action1");
                    m_RoboBAnime.PlayQueued("idle");
                }
                else if (num == 1)
                {
                    m_RoboBAnime.Play("action2");
                    m_RoboBAnime.PlayQueued("idle");
                }
                m_RoboB_ActionTimer = 0;
            }
        }

        if (m_OnDestroyRoboB && !(m_RoboBAnime.IsPlaying("yarareta")))
        {
            m_OnDestroyRoboB = false;
            m_DeadAnimeTimer = 0.0f;
            m_DeadAnimeNextTime = 0.0f;
            m_OnDeadAnimeRoboB = true;
        }

        if(m_OnDeadAnimeRoboB)
        {
            m_DeadAnimeTimer += Time.deltaTime;
            if(m_DeadAnimeTimer > m_DeadAnimeNextTime)
            {
                m_RoboBRenderer.enabled = !m_RoboBRenderer.enabled;
                m_DeadAnimeNextTime += 0.2f;
            }

            if(m_DeadAnimeTimer >= 2.0f)
            {
                // Restores the menu button that DestroyRoboB hid, then reveals button 751 as the
                // way forward.
                GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
                m_OnDeadAnimeRoboB = false;
                m_RoboBObj.SetActive(false);
                m_LockImageObj.SetActive(false);

                m_Button751Obj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// B plays "aruku" while its position and scale tween over 2 s. Join makes the scale run
    /// alongside the move, not after it. When the move completes, the menu returns, B crossfades to
    /// idle, its button appears and the lock image is shown and sent LockKey.
    /// </summary>
    private void ZenshinRoboB()
    {
        m_RoboBAnime.Stop();
        m_RoboBAnime.Play("aruku");
        Sequence s = DOTween.Sequence();
        s.Append(m_RoboBObj.transform.DOLocalMove(new Vector3(71.0f, -169.0f, -200.0f), 2.0f)
        .OnComplete(() =>
        {
            GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
            m_RoboBAnime.CrossFade("idle");
            m_RoboBButtonObj.SetActive(true);
            m_LockImageObj.SetActive(true);
            m_LockImageObj.SendMessage("LockKey");
        }
        ));
        s.Join(m_RoboBObj.transform.DOScale(new Vector3(240.0f, 240.0f, 240.0f), 2.0f));
    }
    private void DestroyRoboA()
    {
        // Hides the menu for the whole defeat. Clearing the alive flag stops idle actions, so they
        // cannot interrupt "yarareta". Stop before Play also drops any queued idle clip.
        GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
        m_OnRoboALive = false;
        m_LockImageObj.SendMessage("UnlockKey");
        m_RoboAButtonObj.SetActive(false);
        m_RoboAAnime.Stop();
        m_RoboAAnime.Play("yarareta");
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayDestroyRoboSound");
        m_OnDestroyRoboA = true;
    }

    private void DestroyRoboB()
    {
        GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
        m_OnRoboBLive = false;
        m_LockImageObj.SendMessage("UnlockKey");
        m_RoboBButtonObj.SetActive(false);
        m_RoboBAnime.Stop();
        m_RoboBAnime.Play("yarareta");
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayDestroyRoboSound");
        m_OnDestroyRoboB = true;
    }

    public void OnRoboAButton()
    {
        // Ignores taps once A's flag is saved ON. This class reads the flag but never sets it.
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE31] == Const.EventInfo.ON) return;
        GameObject.FindWithTag("UIController").SendMessage("DispShikakeRoboABoard");
    }

    public void OnRoboBButton()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE32] == Const.EventInfo.ON) return;
        GameObject.FindWithTag("UIController").SendMessage("DispShikakeRoboBBoard");
    }
}
