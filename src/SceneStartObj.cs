using UnityEngine;

/// <summary>
/// The start door, broken open by its animation when a game starts.
/// </summary>
public class SceneStartObj : MonoBehaviour {
	public static SceneStartObj m_pIns = null;

	void Awake()
	{
		m_pIns = this;
	}

	public void ResetAnimDoorBreak()
	{
		animation.Stop();
	}
}
