using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Daily login reward: counts the days logged in one after another on the internet date, keeps a
/// set of items for each of those days, shows their pictures and pays the day's items out once a
/// day, through the target's Invoke_* methods.
/// </summary>
public class DailyLoginPlugin : MonoBehaviour {
	public static DailyLoginPlugin m_pIns = null;

	public int m_continueLoginNumber;
	// One digit an item, one string a day.
	public string[] m_dailyItem;
	public int m_tempDay;
	public int m_exchangedItemNumber;

	GameObject m_target;
	string m_exchangeKey;
	Vector3[] m_picPositions;
	bool m_vertical;
	float m_itemOffset;
	Vector3 m_checkFirstPos;
	float m_checkOffsetY;
	Vector3 m_checkNumberFirstPos;
	List<string>[] m_dayPics;
	bool m_picking = false;

	void Awake()
	{
		m_pIns = this;
	}

	public void InitInUIController(GameObject target, string lastLoginKey, string exchangeKey, string continueLoginKey,
		bool randomItems, string[] itemKeys, Vector3[] picPositions, bool vertical, float itemOffset,
		Vector3 checkFirstPos, float checkOffsetY, Vector3 checkNumberFirstPos)
	{
		m_target = target;
		m_exchangeKey = exchangeKey;
		m_picPositions = picPositions;
		m_vertical = vertical;
		m_itemOffset = itemOffset;
		m_checkFirstPos = checkFirstPos;
		m_checkOffsetY = checkOffsetY;
		m_checkNumberFirstPos = checkNumberFirstPos;

		// The next day adds one to the run, past the last day or after any other gap it starts
		// over; the same day changes nothing.
		DateTime today = DailyTime.m_pIns.m_InternetTime.Date;
		string lastLogin = PlayerPrefs.GetString(lastLoginKey, "");
		int days = lastLogin == "" ? -1 : (today - DateTime.Parse(lastLogin)).Days;
		m_continueLoginNumber = PlayerPrefs.GetInt(continueLoginKey, 0);
		if (days != 0)
		{
			m_continueLoginNumber = days == 1 && m_continueLoginNumber < itemKeys.Length ? m_continueLoginNumber + 1 : 1;
			PlayerPrefs.SetInt(exchangeKey, 0);
		}
		PlayerPrefs.SetString(lastLoginKey, today.ToString("yyyy-MM-dd"));
		PlayerPrefs.SetInt(continueLoginKey, m_continueLoginNumber);
		Debug.Log("Daily login day " + m_continueLoginNumber);

		m_dailyItem = new string[itemKeys.Length];
		m_dayPics = new List<string>[itemKeys.Length];
		for (int i = 0; i < itemKeys.Length; i++)
		{
			m_dailyItem[i] = "";
			m_dayPics[i] = new List<string>();
		}

		// A new run picks new items; otherwise the saved ones are shown again.
		if (days != 0 && m_continueLoginNumber == 1 && randomItems)
		{
			m_picking = true;
			target.SendMessage("Invoke_RandomDailyItem");
			m_picking = false;
			for (int i = 0; i < itemKeys.Length; i++)
			{
				PlayerPrefs.SetString(itemKeys[i], m_dailyItem[i]);
			}
		}
		else
		{
			for (int i = 0; i < itemKeys.Length; i++)
			{
				m_dailyItem[i] = PlayerPrefs.GetString(itemKeys[i], "");
				target.SendMessage("Invoke_GetItemPic", i + m_dailyItem[i]);
			}
		}
	}

	// Places the picture under the day's earlier ones (beside them when not vertical); while
	// items are picked, the item is also added to the day's string.
	public void GetDailyItemPic(int day, string picName)
	{
		Vector3 step = m_vertical ? new Vector3(0, -m_itemOffset, 0) : new Vector3(m_itemOffset, 0, 0);
		PlacePic(picName, m_picPositions[day] + step * m_dayPics[day].Count);
		m_dayPics[day].Add(picName);
		if (m_picking)
		{
			m_tempDay = day;
			m_target.SendMessage("Invoke_DailyItemStringToInt", picName);
		}
	}

	// The reward panel's button: pays today's items once a day and lists them with their numbers.
	public void ExchangeDailyItem()
	{
		if (PlayerPrefs.GetInt(m_exchangeKey, 0) == 1)
		{
			Debug.Log("Daily reward already taken today");
			return;
		}
		m_target.SendMessage("Invoke_DailyExchange");
		PlayerPrefs.SetInt(m_exchangeKey, 1);

		List<string> pics = m_dayPics[m_continueLoginNumber - 1];
		for (int i = 0; i < pics.Count; i++)
		{
			Vector3 row = new Vector3(0, -m_checkOffsetY * i, 0);
			PlacePic(pics[i], m_checkFirstPos + row);
			m_target.SendMessage("GetExchangeItemNumber", pics[i] + "Exchange");
			GameObject number = PlacePic(pics[i] + "Number", m_checkNumberFirstPos + row);
			number.AddComponent<UILabel>().text = m_exchangedItemNumber.ToString();
		}
	}

	GameObject PlacePic(string picName, Vector3 localPosition)
	{
		GameObject pic = new GameObject(picName);
		pic.AddComponent<MeshRenderer>();
		pic.transform.parent = transform;
		pic.transform.localPosition = localPosition;
		return pic;
	}
}
