using UnityEngine;

/// <summary>
/// State that the attack clips' events set on the runner's model.
/// </summary>
public class RoleAnimEvent : MonoBehaviour {
	// True while the current attack swing kills with its wave.
	public bool m_bKillingWithWave = false;
}
