/*
 * Runs the jump step. The swipe hints and an up arrow appear 2 seconds into PREPARE and hide at
 * 4.5; the timer then restarts and the state becomes DOING. In DOING, a SHOW_TIP_UP message plays
 * the arrow's ShowUpArrow clip. A hero death after INIT only plays the try-again tip and does not
 * restart the step. A retry hides the hints and goes straight to DOING, and ending the step plays
 * the nice-job tip after the manager has been told.
 */
using UnityEngine;

public class TutorialJump : TutorialBase
{

    public GameObject m_TeachTipSwipe;
    public GameObject m_TeachTipToJump;
    public GameObject m_UpArrow;
    public GameObject m_TryAgainTip;
    public GameObject m_NiceJobTip;

    private float m_lastTime;

    // return to init state
    public override void ResetTutorial()
    {
        base.ResetTutorial();

        m_TeachTipSwipe.renderer.enabled = false;
        m_TeachTipToJump.renderer.enabled = false;
        m_NiceJobTip.renderer.enabled = false;
        m_TryAgainTip.renderer.enabled = false;
        m_UpArrow.renderer.enabled = false;
    }


    public override void StartTutorial()
    {
        base.StartTutorial();
    }

    public override void ProcessLogic()
    {
        base.ProcessLogic();
        if (m_pState == TUTORIAL_STATE.PREPARE)
        {
            // m_lastTime holds the previous frame's timer, so each mark fires once, on the frame
            // the timer crosses it. For example, 4.48 then 4.52 hides the hints and moves to
            // DOING.
            if (m_lastTime < 2.0f && m_Timer >= 2.0f)
            {
                ShowTips();
            }
            if (m_lastTime < 4.5f && m_Timer >= 4.5f)
            {
                HideTips();
                // Restarting the timer here means DOING counts from zero.
                m_Timer = 0;
                m_pState = TUTORIAL_STATE.DOING;
            }
        }
        m_lastTime = m_Timer;
    }

    public override void EndTutorial()
    {
        base.EndTutorial();
        ShowNiceJob();
    }

    public override void RetryTutorial()
    {
        base.RetryTutorial();
        // base.RetryTutorial leaves the state at PREPARE through StartTutorial; setting DOING
        // afterwards skips the timed hints.
        m_pState = TUTORIAL_STATE.DOING;
    }

    public override void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
        base.ProcessMessage(msg);
        switch (msg)
        {
            case TUTORIAL_MESSAGE.SHOW_TIP_UP:
                // The arrow clip plays only in DOING; in PREPARE, INIT or FINISH the message is
                // ignored.
                if( m_pState == TUTORIAL_STATE.DOING )
                {
                    ShowUpArrow();
                }
                break;
            case TUTORIAL_MESSAGE.HERO_DIE:
                if (m_pState != TUTORIAL_STATE.INIT)
                {
                    ShowTryAgainTip();
                }
                break;
        }
    }

    private void ShowTips()
    {
        m_TeachTipSwipe.renderer.enabled = true;
        m_TeachTipToJump.renderer.enabled = true;
        m_UpArrow.renderer.enabled = true;
        // The UpArrowInit clip starts when the hints appear; SHOW_TIP_UP later plays ShowUpArrow
        // on the same arrow.
        m_UpArrow.animation.Play("UpArrowInit");
    }

    private void HideTips()
    {
        m_TeachTipSwipe.renderer.enabled = false;
        m_TeachTipToJump.renderer.enabled = false;
        m_TryAgainTip.renderer.enabled = false;
        m_UpArrow.renderer.enabled = false;
    }

    private void ShowUpArrow()
    {
        m_UpArrow.animation.Play("ShowUpArrow");
    }

    private void ShowTryAgainTip()
    {
        m_TryAgainTip.animation.Play();
    }

    private void ShowNiceJob()
    {
        m_NiceJobTip.animation.Play();
    }

}
