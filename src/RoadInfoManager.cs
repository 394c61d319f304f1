using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The roads' shapes, read from Resources/RoadInfo.txt: one line a road, "RoadID RoadType" and its
/// SectionTypes in order.
/// </summary>
public class RoadInfoManager {
	static RoadInfoManager m_Singleton = null;

	Dictionary<RoadID, RoadInfo> m_RoadInfoList = new Dictionary<RoadID, RoadInfo>();

	public static RoadInfoManager GetSingleton()
	{
		if (m_Singleton == null)
		{
			m_Singleton = new RoadInfoManager();
			m_Singleton.Load((Resources.Load("RoadInfo") as TextAsset).text);
		}
		return m_Singleton;
	}

	void Load(string text)
	{
		foreach (string line in text.Split('\n'))
		{
			string[] words = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 3)
			{
				continue;
			}
			RoadInfo info = new RoadInfo();
			info.m_type = (RoadType)Enum.Parse(typeof(RoadType), words[1]);
			for (int i = 2; i < words.Length; i++)
			{
				SectionInfo section = new SectionInfo();
				section.m_type = (SectionType)Enum.Parse(typeof(SectionType), words[i]);
				info.m_SectionList.Add(section);
			}
			m_RoadInfoList[(RoadID)Enum.Parse(typeof(RoadID), words[0])] = info;
		}
	}

	// null for a road that has no line.
	public RoadInfo GetRoadInfo(RoadID id)
	{
		RoadInfo info;
		m_RoadInfoList.TryGetValue(id, out info);
		return info;
	}
}
