/*
 * Runs the turn step with top and bottom hint sprites and left and right arrows. The hints show 4
 * seconds into PREPARE, later than in the other steps, and hide at 7; the timer then restarts and
 * the state becomes DOING. In DOING, SHOW_TIP_LEFT and SHOW_TIP_RIGHT each play the matching
 * arrow's clip. A hero death after INIT only plays the try-again tip and does not restart the
 * step. A retry goes straight to DOING, and ending the step plays the nice-job tip after the
 * manager has been told.
 */
using UnityEngine;

public class TutorialTurn : TutorialBase
{

    public GameObject m_TeachTipTop;
    public GameObject m_TeachTipDown;
    public GameObject m_LeftArrow;
    public GameObject m_RightArrow;
    public GameObject m_TryAgainTip;
    public GameObject m_NiceJobTip;

    private float m_lastTime;

    // return to init state
    public override void ResetTutorial()
    {
        base.ResetTutorial();

        m_TeachTipTop.renderer.enabled = false;
        m_TeachTipDown.renderer.enabled = false;
        m_LeftArrow.renderer.enabled = false;
        m_RightArrow.renderer.enabled = false;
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
            // m_lastTime holds the previous frame's timer, so each mark fires once, on the frame
            // it is crossed. For example, 3.98 then 4.01 shows the hints, and 4.05 does nothing.
            if (m_lastTime < 4.0f && m_Timer >= 4.0f)
            {
                ShowTips();
            }
            if (m_lastTime < 7.0f && m_Timer >= 7.0f)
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
            case TUTORIAL_MESSAGE.SHOW_TIP_LEFT:
                // The arrow clips play only in DOING; in PREPARE, INIT or FINISH these messages
                // are ignored.
                if( m_pState == TUTORIAL_STATE.DOING )
                {
                    ShowLeftArrow();
                }
                break;
            case TUTORIAL_MESSAGE.SHOW_TIP_RIGHT:
                if (m_pState == TUTORIAL_STATE.DOING)
                {
                    ShowRightArrow();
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
        m_TeachTipTop.renderer.enabled = true;
        m_TeachTipDown.renderer.enabled = true;
        // Each arrow starts its named init clip when the hints appear; the left and right messages
        // later switch the arrows to their Show clips.
        m_LeftArrow.animation.Play("LeftArrowInit");
        m_RightArrow.animation.Play("RightArrowInit");
        m_LeftArrow.renderer.enabled = true;
        m_RightArrow.renderer.enabled = true;
    }

    private void HideTips()
    {
        m_TeachTipTop.renderer.enabled = false;
        m_TeachTipDown.renderer.enabled = false;
        m_LeftArrow.renderer.enabled = false;
        m_RightArrow.renderer.enabled = false;
    }

    private void ShowLeftArrow()
    {
        m_LeftArrow.animation.Play("ShowLeftArrow");
    }

    private void ShowRightArrow()
    {
        m_RightArrow.animation.Play("ShowRightArrow");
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
