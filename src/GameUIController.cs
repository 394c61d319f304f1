using UnityEngine;

/// <summary>
/// The game's UI state: the pause flag, the shown panel, the money and the item counts.
/// </summary>
public class GameUIController : MonoBehaviour {
	public static GameUIController m_pIns = null;

	public bool m_PauseGame = false;
	public PanelManager m_PanelManager;
	public GameObject m_InitPanel;
	public UILabel m_MoneyLabel;
	public int TotalMoney = 0;
	public int[] m_ItemNumber = new int[3];

	void Awake()
	{
		m_pIns = this;
	}

	// Only a flag that the game's scripts read: Time keeps running, so Invoke calls still come
	// while the game is paused.
	public void PauseGame(bool pause)
	{
		m_PauseGame = pause;
	}

	public void UpdateMoneyDisplay()
	{
		m_MoneyLabel.text = TotalMoney.ToString();
	}

	public void AddItem(Item_Type type, int number)
	{
		m_ItemNumber[(int)type] += number;
	}

	public void _invoke_DisableTutorial()
	{
		TutorialManager.m_pIns.m_Enable = false;
	}

	public void _invoke_ReplayGame()
	{
		m_PanelManager.CurrentPanel = m_InitPanel;
		PauseGame(false);
		CameraFocus.m_pIns.ResetToInit();
	}
}
