/*
 * Pairs a road's object with its RoadID.
 */
using UnityEngine;

public class CreateRoadInfo {
	public GameObject m_Obj;
	public RoadID m_ID;
}
