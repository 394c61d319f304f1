using UnityEngine;

/// <summary>
/// Marks the Death enemy's object.
/// </summary>
public class DeathControl : MonoBehaviour {
	public static DeathControl m_pIns = null;

	void Awake()
	{
		m_pIns = this;
	}
}
