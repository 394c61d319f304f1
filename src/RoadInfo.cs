using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A road's shape: its sections lie one after another along the road's local z, from 0 to the
/// turn point at the road's end.
/// </summary>
public class RoadInfo {
	public static float SECTION_LENGTH = 10.0f;

	public RoadType m_type;
	public List<SectionInfo> m_SectionList = new List<SectionInfo>();

	public float GetLength()
	{
		return m_SectionList.Count * SECTION_LENGTH;
	}

	// Positions before the first section or past the last one count as that section.
	public int CalPosInSectionIndex(Vector3 localPos)
	{
		return Mathf.Clamp(Mathf.FloorToInt(localPos.z / SECTION_LENGTH), 0, m_SectionList.Count - 1);
	}

	// True only in the step that crosses the turn point.
	public bool BReachTurnPoint(Vector3 localPos, float step)
	{
		return localPos.z >= GetLength() && localPos.z - step < GetLength();
	}
}
