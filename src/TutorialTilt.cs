/*
 * Runs the tilt step. The tilt hint and an animated phone appear 2 seconds into PREPARE and hide
 * at 5; the timer then restarts and the state becomes DOING. A hero death after INIT only plays
 * the try-again tip and does not restart the step. A retry hides every hint and goes straight to
 * DOING, and ending the step plays the nice-job tip after the manager has been told.
 */
using UnityEngine;

public class TutorialTilt : TutorialBase {

    public GameObject m_TeachTipTilt;
    public GameObject m_Phone;
    public GameObject m_TryAgainTip;
    public GameObject m_NiceJobTip;

    private float m_lastTime;

    // return to init state
    public override void ResetTutorial()
    {
        base.ResetTutorial();

        m_TeachTipTilt.renderer.enabled = false;
        m_Phone.renderer.enabled = false;
        m_TryAgainTip.renderer.enabled = false;
        m_NiceJobTip.renderer.enabled = false;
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
            // Comparing with the previous frame's timer makes each mark fire once. For example,
            // 1.99 then 2.02 shows the hints, and 2.05 does nothing.
            if (m_lastTime < 2.0f && m_Timer >= 2.0f)
            {
                ShowTips();
            }
            if (m_lastTime < 5.0f && m_Timer >= 5.0f)
            {
                HideTips();
                // Restarting the timer means DOING counts from zero.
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
        // Replaces the PREPARE state that base.RetryTutorial sets through StartTutorial, so a
        // retry skips the timed hints.
        m_pState = TUTORIAL_STATE.DOING;
    }

    public override void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
        base.ProcessMessage(msg);
        switch (msg)
        {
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
        m_TeachTipTilt.renderer.enabled = true;
        m_Phone.renderer.enabled = true;
        m_Phone.animation.Play();
    }

    private void HideTips()
    {
        m_TeachTipTilt.renderer.enabled = false;
        m_Phone.renderer.enabled = false;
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
