/*
 * Sets the playback speed of the "PlayBackAnim" clip once in Start from m_PlaySpeed; the other
 * fields are not used here.
 */
using UnityEngine;

public class PlayBackAnimController : MonoBehaviour {

	public bool m_bGoUp = true;
	public float m_PlaySpeed = 1.0f; 

	public float m_GreenColor;

	public UIButton m_Color;

	public bool m_bClockwise;

	// Use this for initialization
	void Start () 
	{
		animation["PlayBackAnim"].speed = m_PlaySpeed;
	}
}
