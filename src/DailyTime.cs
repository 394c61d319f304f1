using UnityEngine;
using System;
using System.Net.Http;

/// <summary>
/// The internet time for the daily login: at Start it reads the Date header of the web server at
/// m_TimeServerUrl, so the player's own clock cannot move the login days.
/// </summary>
public class DailyTime : MonoBehaviour {
	public static DailyTime m_pIns = null;

	// Any web server that sends a Date header; each scene sets it.
	public string m_TimeServerUrl;
	// 0 until asked, 1 when m_InternetTime holds the server's time, -1 when the request failed.
	public int m_getInternetTimeResult = 0;
	public DateTime m_InternetTime;

	void Awake()
	{
		m_pIns = this;
	}

	void Start()
	{
		try
		{
			HttpClient client = new HttpClient();
			client.Timeout = TimeSpan.FromSeconds(5);
			HttpResponseMessage response = client.GetAsync(m_TimeServerUrl).Result;
			m_InternetTime = response.Headers.Date.Value.LocalDateTime;
			m_getInternetTimeResult = 1;
		}
		catch (Exception e)
		{
			Debug.LogWarning("DailyTime: no internet time from " + m_TimeServerUrl + ": " + e.Message);
			m_getInternetTimeResult = -1;
		}
	}
}
