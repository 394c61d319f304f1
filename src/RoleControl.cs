using UnityEngine;

/// <summary>
/// Runs the runner forward at its speed while the game is not paused.
/// </summary>
public class RoleControl : MonoBehaviour {
	public static RoleControl m_pIns = null;

	public float m_Speed = 5.0f;

	void Awake()
	{
		m_pIns = this;
	}

	void Update()
	{
		if (GameUIController.m_pIns.m_PauseGame)
		{
			return;
		}
		transform.position += transform.forward * m_Speed * Time.deltaTime;
	}

	public float getRoleSpeed()
	{
		return m_Speed;
	}
}
