using UnityEngine;

/// <summary>
/// Prefabs that scripts instantiate.
/// </summary>
public class PrefabInterface : MonoBehaviour {
	public static PrefabInterface m_pIns = null;

	public GameObject[] m_AnimCoinArray;

	void Awake()
	{
		m_pIns = this;
	}
}
