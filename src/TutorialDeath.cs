/*
 * Runs the tutorial step built around m_DeathLogic. Starting or retrying the step calls
 * StartTutorialHunting on that logic. The hints show 2 seconds into PREPARE and hide at 5.5; the
 * timer then restarts and the state becomes DOING. A hero death after INIT plays the try-again tip
 * and restarts the step. The target's death after INIT ends the step, calls FinishTutorialHunting
 * and plays the nice-job tip.
 */
using UnityEngine;

public class TutorialDeath : TutorialBase
{

    public GameObject m_TeachTipCatchDeath;
    public GameObject m_ArrowPointToDeath;
    public GameObject m_TryAgainTip;
    public GameObject m_NiceJobTip;

    public DeathLogic m_DeathLogic;

    private float m_lastTime;
	
    // return to init state
    public override void ResetTutorial()
    {
        base.ResetTutorial();

        m_TeachTipCatchDeath.renderer.enabled = false;
        m_ArrowPointToDeath.renderer.enabled = false;
        m_TryAgainTip.renderer.enabled = false;
        m_NiceJobTip.renderer.enabled = false;
    }

    public override void StartTutorial()
    {
        base.StartTutorial();
        m_DeathLogic.StartTutorialHunting();
        Debug.Log("TutorialDeath StartTutorial");
    }

    public override void ProcessLogic()
    {
        base.ProcessLogic();
        if (m_pState == TUTORIAL_STATE.PREPARE)
        {
            // Each mark fires only on the frame the timer crosses it, found by comparing with the
            // previous frame's value in m_lastTime. For example, 5.49 then 5.51 moves the step to
            // DOING once.
            if (m_lastTime < 2.0f && m_Timer >= 2.0f)
            {
                ShowTips();
            }
            if (m_lastTime < 5.5f && m_Timer >= 5.5f)
            {
                HideTips();
                // Restarting the timer means the DOING phase counts from zero.
                m_Timer = 0;
                m_pState = TUTORIAL_STATE.DOING;
            }
        }
        m_lastTime = m_Timer;
    }


    public override void EndTutorial()
    {
        // The base call notifies TutorialManager first, so the next step may already have started
        // when FinishTutorialHunting runs here.
        base.EndTutorial();
        m_DeathLogic.FinishTutorialHunting();
        ShowNiceJob();
    }

    public override void RetryTutorial()
    {
        base.RetryTutorial();

        m_DeathLogic.StartTutorialHunting();
        // Unlike the attack, jump, tilt and turn steps, a retry here stays in PREPARE, so the
        // timed hints play again from 2 seconds.
        m_pState = TUTORIAL_STATE.PREPARE;
    }

    public override void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
        base.ProcessMessage(msg);
        switch (msg)
        {
            case TUTORIAL_MESSAGE.HERO_DIE:     // if hero die after DOING, retry tutorial
                if (m_pState != TUTORIAL_STATE.INIT)
                {
                    ShowTryAgainTip();
                    RetryTutorial();
                }
                break;
            case TUTORIAL_MESSAGE.DEATH_DIE:    // if death die after DOING, end tutorial
                if (m_pState != TUTORIAL_STATE.INIT)
                {
                    EndTutorial();
                }
                break;
        }
    }

    private void ShowTips()
    {
        m_TeachTipCatchDeath.renderer.enabled = true;
        m_ArrowPointToDeath.renderer.enabled = true;
    }

    private void HideTips()
    {
        m_TeachTipCatchDeath.renderer.enabled = false;
        m_ArrowPointToDeath.renderer.enabled = false;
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
