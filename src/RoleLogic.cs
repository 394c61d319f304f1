/*
 * Publishes itself in m_pIns on Awake, holding the runner's transform and animation-event script.
 */
using UnityEngine;

public class RoleLogic : MonoBehaviour {
	public static RoleLogic m_pIns = null;

	public Transform m_CurrentRolePosTransform;
	public RoleAnimEvent m_CurrentAnimEvent;

	void Awake()
	{
		m_pIns = this;
	}
}
