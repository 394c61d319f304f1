/*
 * Holds the state and timer shared by all tutorial steps; TutorialManager calls the virtual
 * methods and each step overrides them. The timer runs whenever the state is not INIT, and
 * StartTutorial resets the step before entering PREPARE.
 */
using UnityEngine;

public class TutorialBase : MonoBehaviour {
    protected float m_Timer;
    public TUTORIAL_STATE m_pState;


    // return to init state
    public virtual void ResetTutorial()
    {
        m_Timer = 0;
    }

    public virtual void StartTutorial()
    {
        ResetTutorial();
        m_pState = TUTORIAL_STATE.PREPARE;
    }

    public virtual void ProcessLogic()
    {
        if (m_pState != TUTORIAL_STATE.INIT)
        {
            m_Timer += Time.deltaTime;
        }
    }

    public virtual void EndTutorial()
    {
        // The manager callback runs first and may already start the next step before this one is
        // marked FINISH.
        TutorialManager.m_pIns.TutorialEndCallback(this);
        m_pState = TUTORIAL_STATE.FINISH;
        SoundController.m_pIns.PlaySoundByName("TutorialStepFinish");
    }

    public virtual void RetryTutorial()
    {
        ResetTutorial();
        StartTutorial();
    }

    public virtual void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
    }
}
