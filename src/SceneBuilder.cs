using UnityEngine;

/// <summary>
/// Builds the tutorial roads from the road prefab: the first one at Start where this object stands,
/// each next one at the current road's turn point, turned left or right.
/// </summary>
public class SceneBuilder : MonoBehaviour {
	public static SceneBuilder m_pIns = null;

	public GameObject m_RoadPrefab;
	public CreateRoadInfo m_CurrentRoad;

	void Awake()
	{
		m_pIns = this;
	}

	void Start()
	{
		m_CurrentRoad = CreateRoad(TutorialManager.m_pIns.GetRoadIDByIndex(0), transform.position, transform.rotation);
	}

	public CreateRoadInfo GetCurrentRoad()
	{
		return m_CurrentRoad;
	}

	public void MoveToDirection(ROLE_ACTION action)
	{
		Transform road = m_CurrentRoad.m_Obj.transform;
		float length = RoadInfoManager.GetSingleton().GetRoadInfo(m_CurrentRoad.m_ID).GetLength();
		float degree_y = action == ROLE_ACTION.ACTION_TURN_LEFT ? -90.0f : 90.0f;
		m_CurrentRoad = CreateRoad(TutorialManager.m_pIns.GetNextRoadID(m_CurrentRoad.m_ID),
			road.TransformPoint(new Vector3(0, 0, length)), road.rotation * Quaternion.AngleAxis(degree_y, Vector3.up));
	}

	// The monsters are the road's children.
	public void ResetCurrentRoadMonster()
	{
		foreach (Transform monster in m_CurrentRoad.m_Obj.transform)
		{
			monster.renderer.enabled = true;
		}
	}

	CreateRoadInfo CreateRoad(RoadID id, Vector3 position, Quaternion rotation)
	{
		CreateRoadInfo road = new CreateRoadInfo();
		road.m_ID = id;
		road.m_Obj = GameObject.Instantiate(m_RoadPrefab, position, rotation) as GameObject;
		road.m_Obj.name = id.ToString();
		return road;
	}
}
