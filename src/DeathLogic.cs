using UnityEngine;

/// <summary>
/// The Death enemy's life: each attack index takes its damage, and at no life Death dies.
/// </summary>
public class DeathLogic : MonoBehaviour {
	public static DeathLogic m_pIns = null;

	public int m_MaxLife = 3;
	public int[] m_AttackDamage = new int[] { 1, 1, 2 };
	public int m_Life;

	void Awake()
	{
		m_pIns = this;
	}

	void Start()
	{
		m_Life = m_MaxLife;
	}

	public void StartTutorialHunting()
	{
		m_Life = m_MaxLife;
		renderer.enabled = true;
	}

	public void FinishTutorialHunting()
	{
		renderer.enabled = false;
	}

	public void BeAttack(int attackIndex)
	{
		if (m_Life <= 0)
		{
			return;
		}
		m_Life -= m_AttackDamage[attackIndex];
		Debug.Log("Death hit by attack " + (attackIndex + 1) + ", life " + m_Life);
		if (m_Life <= 0)
		{
			renderer.enabled = false;
			TutorialManager.m_pIns.ProcessMessage(TUTORIAL_MESSAGE.DEATH_DIE);
		}
	}
}
