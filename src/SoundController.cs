/*
 * Publishes itself on Awake, then plays, once, the first clip in m_Clips whose name matches,
 * through the object's AudioSource.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public static SoundController m_pIns = null;

	public AudioClip[] m_Clips;

	void Awake()
	{
		m_pIns = this;
	}

	public void PlaySoundByName(string name)
	{
		foreach (AudioClip clip in m_Clips)
		{
			if (clip.name == name)
			{
				audio.PlayOneShot(clip);
				return;
			}
		}
		Debug.LogWarning("No sound named " + name);
	}
}
