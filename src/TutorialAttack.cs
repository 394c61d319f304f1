/*
 * Drives the attack step of the tutorial with timed hint sprites. In PREPARE, the finger hint
 * shows at 2 seconds and hides at 8; at that point the timer resets and the state moves to DOING.
 * In DOING, a second pair of hints shows at 3 seconds and hides at 7. After that,
 * m_needShowSecondTip stays false and the second hints do not run again. A hero death after INIT
 * plays the try-again tip, resets the current road's monsters and restarts the step directly in
 * DOING.
 */
using UnityEngine;

public class TutorialAttack : TutorialBase
{
    public GameObject m_TeachTipAttack;
    public GameObject m_Finger;
    public GameObject m_FingerCircle;
    public GameObject m_ArrowPointToSoul;
    public GameObject m_absorbeSoulTip;
    public GameObject m_TryAgainTip;
    public GameObject m_NiceJobTip;

    private float m_lastTime;
    private bool m_needShowSecondTip = true;

    // return to init state
    public override void ResetTutorial()
    {
        base.ResetTutorial();

        // Hides every hint and stops the finger animation, so a reset in the middle of a hint
        // leaves nothing on screen.
        m_TeachTipAttack.renderer.enabled = false;
        m_Finger.renderer.enabled = false;
        m_FingerCircle.renderer.enabled = false;
        m_ArrowPointToSoul.renderer.enabled = false;
        m_absorbeSoulTip.renderer.enabled = false;
        m_TryAgainTip.renderer.enabled = false;
        m_NiceJobTip.renderer.enabled = false;

        m_Finger.animation.Stop();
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
            // Comparing the previous timer value with the current one fires the action only on the
            // frame the timer crosses the mark. For example, 1.98 then 2.01 shows the tips once,
            // and 2.05 does nothing.
            if (m_lastTime < 2.0f && m_Timer >= 2.0f)
            {
                ShowTips();
            }
            if (m_lastTime < 8.0f && m_Timer >= 8.0f)
            {
                HideTips();
                // Resetting the timer makes DOING's 3- and 7-second marks count from this moment;
                // m_lastTime then records 0, so the 3-second crossing is still detected.
                m_Timer = 0;
                m_pState = TUTORIAL_STATE.DOING;
            }
        }

        if (m_needShowSecondTip && m_pState == TUTORIAL_STATE.DOING)
        {
            if (m_lastTime < 3.0f && m_Timer >= 3.0f)
            {
                ShowSecondTips();
            }
            if (m_lastTime < 7.0f && m_Timer >= 7.0f)
            {
                HideSecondTips();
                // The timer resets again, and with the flag cleared no more timed actions run in
                // DOING.
                m_Timer = 0;
                m_needShowSecondTip = false;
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
        // The base call resets the step and starts it, which sets PREPARE. Setting DOING
        // afterwards skips the intro hints on a retry.
        base.RetryTutorial();

        SceneBuilder.m_pIns.ResetCurrentRoadMonster();

        m_pState = TUTORIAL_STATE.DOING;
    }

    public override void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
        base.ProcessMessage(msg);
        switch (msg)
        {
            case TUTORIAL_MESSAGE.HERO_DIE:
                // Deaths while the step is in INIT are ignored, so nothing retries before the step
                // has started.
                if( m_pState != TUTORIAL_STATE.INIT )
                {
                    ShowTryAgainTip();
                    RetryTutorial();
                }
                break;
        }
    }

    private void ShowTips()
    {
        m_TeachTipAttack.renderer.enabled = true;
        m_Finger.renderer.enabled = true;
        m_Finger.animation.Play();
    }

    private void ShowSecondTips()
    {
        m_ArrowPointToSoul.renderer.enabled = true;
        m_absorbeSoulTip.renderer.enabled = true;
    }

    private void HideSecondTips()
    {
        m_ArrowPointToSoul.renderer.enabled = false;
        m_absorbeSoulTip.renderer.enabled = false;
    }

    private void HideTips()
    {
        m_Finger.animation.Stop();
        m_TeachTipAttack.renderer.enabled = false;
        m_Finger.renderer.enabled = false;
        m_FingerCircle.renderer.enabled = false;
        m_ArrowPointToSoul.renderer.enabled = false;
        m_absorbeSoulTip.renderer.enabled = false;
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
