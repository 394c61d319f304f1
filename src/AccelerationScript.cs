/*
 * Moves the attached object along the x axis using the device's y acceleration, and draws the raw
 * readings on screen. Update lets a stored value follow the reading in steps of at most 0.1 and
 * ignores changes under 0.05. It then scales and clamps that value to a target x in [-1, 1] and
 * moves toward it at one unit per second without overshooting. OnGUI shows the current x and y
 * readings, the change in |y| since the previous GUI pass and the largest such change seen so far.
 */
using UnityEngine;
using System.Collections.Generic;

public class AccelerationScript : MonoBehaviour {
    public GameObject m_box;
    private float Horizontal;
    private float Vertical;
    public static float LENGTH = 50;
    private float AccelerationBaseX;
    private float AccelerationBaseY;
    private float Accelerationadjust = 1;
    private float AccLast;
    private float AccMaxDelta;

    private Dictionary<string, int> m_inMap;


    private float m_horizontalAccLast;
    private float m_horizontalAccLastFrame;

	// Use this for initialization
	void Start () {
        // Fills a dictionary with keys "1" to "5", removes "4" and logs each key that is left.
        m_inMap = new Dictionary<string, int>();
        m_inMap.Add("1", 1);
        m_inMap.Add("2", 2);
        m_inMap.Add("3", 3);
        m_inMap.Add("4", 4);
        m_inMap.Add("5", 5);
        m_inMap.Remove("4");
        foreach (KeyValuePair<string, int> kv in m_inMap)
        {
            Debug.LogWarning(kv.Key);
        }
	
	}
	
	// Update is called once per frame
	void Update () {
        // Example: with a stored value of 0 and a reading of 0.3, the delta is clamped to 0.1 and
        // applied. A reading of 0.04 gives a delta under 0.05, which is dropped, so small jitter
        // never moves the stored value.
        float curAcc = Mathf.Clamp(Input.acceleration.y, -0.5f, 0.5f);
        float delta = curAcc - m_horizontalAccLast;
        delta = Mathf.Clamp(delta, -0.1f, 0.1f);
        if (Mathf.Abs(delta) < 0.05f)
        {
            delta = 0;
        }
        m_horizontalAccLast += delta;
        // The value is inverted and scaled by 6, so a stored value of 0.1 gives -0.6, and anything
        // beyond ±1/6 reaches the ±1 limit.
        float curAccX = -m_horizontalAccLast * 6.0f;
        curAccX = Mathf.Clamp(curAccX, -1, 1);
        Vector3 move = new Vector3(curAccX - transform.position.x, 0, 0);
        Vector3 direction = move;
        direction.Normalize();
        Vector3 frameMoveStep = direction * Time.deltaTime;
        // Caps the step at the remaining distance so the object stops exactly on the target. When
        // it is already there, move is zero and Normalize leaves a zero vector.
        if (frameMoveStep.magnitude > move.magnitude)
        {
            frameMoveStep = move;
        }
        transform.position += frameMoveStep;


	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 0, 200, 50), "acc x " + Input.acceleration.x))
        {
        }

        if (GUI.Button(new Rect(100, 100, 200, 50), "acc y " + Input.acceleration.y))
        {
        }

        // AccLast holds the y reading from the previous OnGUI call, and Unity can call OnGUI more
        // than once per frame, so this is a change between GUI passes rather than between frames.
        float deltaAcc = Mathf.Abs(Input.acceleration.y) - Mathf.Abs(AccLast);

        if (GUI.Button(new Rect(100, 200, 200, 50), "acc delta " + deltaAcc))
        {
        }

        if (Mathf.Abs(deltaAcc) > Mathf.Abs(AccMaxDelta))
        {
            AccMaxDelta = Mathf.Abs(deltaAcc);
        }

        if (GUI.Button(new Rect(100, 300, 200, 50), "max delta " + AccMaxDelta))
        {
        }

        AccLast = Input.acceleration.y;
    }
}
