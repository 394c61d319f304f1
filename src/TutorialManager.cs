/*
 * A singleton that runs the tutorial steps in m_Tutorials in order and links the tutorial roads to
 * each other. While m_Enable is true, Update runs the current step's ProcessLogic and
 * ProcessMessage passes messages to it. When a step ends, TutorialEndCallback starts the next
 * step. After the last step it disables the tutorial, shows the mask, pauses the game and calls
 * for a replay 3 seconds later. GetNextRoadID walks a fixed road list and, for each road reached,
 * force-ends the step tied to the road before it through CheckFinishTutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach this instance through m_pIns only after Awake has
    /// run.
    /// </summary>
    public static TutorialManager m_pIns = null;
    int m_TutorialIndex = 0;

    public TutorialBase[] m_Tutorials;
    public GameObject m_TutorialMask;

    TutorialBase m_CurrentTutorial;

    public bool m_Enable = false;
    private bool m_EnableDeathAppear;

    /// <summary>
    /// The last road is listed twice, so GetNextRoadID(RoadID_Tutorial_25) finds index 8 and
    /// returns RoadID_Tutorial_25 again.
    /// </summary>
    private RoadID[] m_TutorialRoadIDList = new RoadID[]{RoadID.RoadID_Tutorial_01,
                                                    RoadID.RoadID_Tutorial_04,
                                                    RoadID.RoadID_Tutorial_07,
                                                    RoadID.RoadID_Tutorial_10,
                                                    RoadID.RoadID_Tutorial_13,
                                                    RoadID.RoadID_Tutorial_16,
                                                    RoadID.RoadID_Tutorial_19,
                                                    RoadID.RoadID_Tutorial_22,
                                                    RoadID.RoadID_Tutorial_25,
                                                    RoadID.RoadID_Tutorial_25};
    public void SetEnableDeathAppear(bool enable)
    {
        m_EnableDeathAppear = enable;
        Debug.Log("m_EnableDeathAppear:" + m_EnableDeathAppear);
    }
    public bool GetEnableDeathAppear()
    {
        return m_EnableDeathAppear;
    }

    void Awake()
    {
        m_pIns = this;
    }

    public RoadID GetRoadIDByIndex(int index)
    {
        // Any out-of-range index, including a negative one, returns the first road instead of
        // throwing.
        if (index < 0 || index >= m_TutorialRoadIDList.Length)
        {
            return m_TutorialRoadIDList[0];
        }
        return m_TutorialRoadIDList[index];
    }

    public void ResetAllTutorial()
    {
        for(int i = 0;i< m_Tutorials.Length;++i)
        {
            m_Tutorials[i].ResetTutorial();
        }
        m_TutorialIndex = 0;
        // Requires at least one step; with an empty array this indexer throws.
        m_CurrentTutorial = m_Tutorials[0];
        m_EnableDeathAppear = false;
    }

    // Use this for initialization
    void Start()
    {
        ResetAllTutorial();
    }

    // Update is called once per frame
    void Update()
    {
        if (!m_Enable)
        {
            return;
        }
        if (m_CurrentTutorial != null)
        {
            m_CurrentTutorial.ProcessLogic();
        }
    }


    public void StartTutorial()
    {
        if (!m_Enable)
        {
            // When disabled, starting only resets the steps and the index, so nothing runs until
            // m_Enable is true and StartTutorial is called again.
            ResetAllTutorial();
            return;
        }
        if (m_CurrentTutorial != null)
        {
            m_CurrentTutorial.StartTutorial();
        }
    }

    public void TutorialEndCallback(TutorialBase tutorial)
    {
        if (!m_Enable)
        {
            return;
        }
        // Only the current step can move the sequence on; calls from any other step are ignored.
        if (m_CurrentTutorial == tutorial)
        {
            ++m_TutorialIndex;
            // With N steps, ending the step at index N-1 raises the index to N and ends the whole
            // tutorial.
            if (m_TutorialIndex >= m_Tutorials.Length)
            {
                AllTutorialEnd();
            }
            else
            {
                m_CurrentTutorial = m_Tutorials[m_TutorialIndex];
                m_CurrentTutorial.StartTutorial();
            }
        }
    }

    public void AllTutorialEnd()
    {
        m_TutorialIndex = 0;
        m_Enable = false;
        // The mask is shown with its collider on; callback_ReturnToMainMenu turns both off again.
        m_TutorialMask.renderer.enabled = true;
        m_TutorialMask.collider.enabled = true;
        GameUIController.m_pIns._invoke_DisableTutorial();
        SoundController.m_pIns.PlaySoundByName("AllTutorialFinish");

        // Invoke finds the method by its name string, so callback_ReturnToMainMenu must keep that
        // exact name and stay on this component.
        Invoke("callback_ReturnToMainMenu", 3.0f);
        GameUIController.m_pIns.PauseGame(true);
    }

    public void callback_ReturnToMainMenu()
    {
        GameUIController.m_pIns._invoke_ReplayGame();
        m_TutorialMask.renderer.enabled = false;
        m_TutorialMask.collider.enabled = false;
    }

    public void ProcessMessage(TUTORIAL_MESSAGE msg)
    {
        if (!m_Enable)
        {
            return;
        }
        if (m_CurrentTutorial != null)
        {
            m_CurrentTutorial.ProcessMessage(msg);
        }
    }

    public RoadID GetNextRoadID(RoadID thisRoadID)
    {
        for (int i = 0; i < m_TutorialRoadIDList.Length; i++)
        {
            if (thisRoadID == m_TutorialRoadIDList[i])
            {
                // Reaching road i means road i-1 is behind the player, so the step tied to that
                // road is checked for a forced end.
                if (i > 0)
                {
                    CheckFinishTutorial(m_TutorialRoadIDList[i - 1]);
                }

                if (i + 1 != m_TutorialRoadIDList.Length)
                    return m_TutorialRoadIDList[i + 1];
                Debug.Log("GetNextRoadID is the end, index:" + i + "  CurrentRoadID:" + thisRoadID);
                return m_TutorialRoadIDList[0];
            }
        }
        // An unknown road falls back to the first tutorial road.
        Debug.Log("GetNextRoadID not found! CurrentRoadID:" + thisRoadID);
        return m_TutorialRoadIDList[0];
    }

    /// <summary>
    /// What to do if a tutorial road is passed by the user without finishing the tutorial.
    /// only check turn, jump, tilt and attack
    /// </summary>
    /// <param name="thisRoadID"></param>
    public void CheckFinishTutorial(RoadID thisRoadID)
    {
        Debug.Log("thisRoadID:" + thisRoadID);
        // For example, GetNextRoadID(RoadID_Tutorial_13) finds index 4 and checks road 10, which
        // ends the current step only if its class is TutorialTurn. The match is on the class name
        // as a string, so renaming these classes turns off the forced end.
        switch (thisRoadID)
        {
            case RoadID.RoadID_Tutorial_10:
                if (m_CurrentTutorial.GetType().Name == "TutorialTurn")
                {
                    m_CurrentTutorial.EndTutorial();
                }
                break;
            case RoadID.RoadID_Tutorial_13:
                if (m_CurrentTutorial.GetType().Name == "TutorialJump")
                {
                    m_CurrentTutorial.EndTutorial();
                }
                break;
            case RoadID.RoadID_Tutorial_16:
                if (m_CurrentTutorial.GetType().Name == "TutorialTilt")
                {
                    m_CurrentTutorial.EndTutorial();
                }
                break;
            case RoadID.RoadID_Tutorial_19:
                if (m_CurrentTutorial.GetType().Name == "TutorialAttack")
                {
                    m_CurrentTutorial.EndTutorial();
                }
                break;
        }
    }

}
