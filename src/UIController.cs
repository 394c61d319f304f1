/*
 * Runs the daily login reward on top of the DailyLoginPlugin, DailyTime and GameUIController
 * singletons. Start begins a two-second polling loop. The loop waits until DailyTime reports an
 * internet time result of 1 and the current panel is InitPanel. It then hands the plugin this
 * object, PlayerPrefs key names, five reward-slot keys and layout positions. Reward contents
 * travel as digit strings, where each digit from 1 to 7 stands for a gold amount or a power-up.
 * These codes are used both to choose slot pictures and to grant the reward.
 */
using UnityEngine;

public class UIController : MonoBehaviour {


	public int m_temp;
	/// <summary>
	/// Scratch value holding each roll in Invoke_RandomDailyItem; it keeps only the last roll.
	/// </summary>
	public int m_randomId;

	private Vector3[] dailyPicFirstPosition;
	public Vector3 m_checkItemFirstPosition;
	public Vector3 m_checkItemNumberFirstPosition;
	/// <summary>
	/// Set to 231.11 once the reward check passes, replacing any Inspector value before it reaches
	/// the plugin.
	/// </summary>
	public float m_checkItemOffsetY;
	/// <summary>
	/// Set to 132.22 once the reward check passes, replacing any Inspector value; it is passed as
	/// the vertical offset.
	/// </summary>
	public float m_dailyItemOffset;  
	public float m_checkItemOffset;
	// Use this for initialization
	void Start () {
		CheckDailySystem();
	}
	

	public void CheckDailySystem() {
		//invoke 第一次太快, DailyTime 會no reference loadinginternet time
		Invoke("Invoke_CheckCanShowDailyReward", 2.0f);
	}

	public void Invoke_CheckCanShowDailyReward() {
		
		// Both conditions must hold at once; otherwise the method reschedules itself and never
		// initialises the plugin.
		if (DailyTime.m_pIns.m_getInternetTimeResult == 1 && GameUIController.m_pIns.m_PanelManager.CurrentPanel.name =="InitPanel"){
            m_temp = 0;
			//daily 連續數次
			string[] itemKeys = new string[5];
			// Builds the keys DailyItem1 to DailyItem5, the same PlayerPrefs keys that debug
			// deletes.
			for (int i=0; i<itemKeys.Length; ++i)
				itemKeys[i] = "DailyItem"+(i+1).ToString();
			
			

			
			
			//daily pic 底下五個成功時的資訊
				m_dailyItemOffset = 132.22f ;
            // One position per reward slot. The array length must match itemKeys, since both are
            // handed to the plugin together.
            dailyPicFirstPosition = new Vector3[itemKeys.Length];
            dailyPicFirstPosition[0] = new Vector3(54.36038f, 253.776f, -93.95619f);
            dailyPicFirstPosition[1] = new Vector3(-94.08407f, 115.2873f, -93.95619f);
            dailyPicFirstPosition[2] = new Vector3(-49.63963f, -21.37953f, -93.95619f);
            dailyPicFirstPosition[3] = new Vector3(-135.4174f, -176.9351f, -93.95619f);
            dailyPicFirstPosition[4] = new Vector3(-86.52851f, -332.0462f, -93.95619f);

			//check 出現在pstage check 的資訊
            m_checkItemFirstPosition = new Vector3(-71f,1093f, -10f);
            m_checkItemNumberFirstPosition = new Vector3(-860.2612f, 77.80328f, -54.38193f);
			m_checkItemOffsetY = 231.11f ;

			
        // The three strings are the PlayerPrefs key names that debug also deletes, so this call
        // and debug must agree on them.
        DailyLoginPlugin.m_pIns.InitInUIController(
            gameObject,
            "LastLoginDateTime",
            "bExchange",
            "ContinueLoginNumber",
			true,
            itemKeys,
            dailyPicFirstPosition,
            true,
            m_dailyItemOffset,   //vertical offset 
			m_checkItemFirstPosition,
			m_checkItemOffsetY,
			m_checkItemNumberFirstPosition
			);

		}
		else{
            // Polls again every two seconds with no retry limit until the time result and panel
            // conditions are met.
            Invoke("Invoke_CheckCanShowDailyReward", 2.0f);
		}
	}

	public void Invoke_DailyExchange() {
		Debug.Log("Invoke_DailyExchange Function");
		// The login streak count is 1-based, so a count of 3 reads element 2; the count must be at
		// least 1.
		string str = DailyLoginPlugin.m_pIns.m_dailyItem[DailyLoginPlugin.m_pIns.m_continueLoginNumber-1];
		int num = 0;
		// Each character is one reward code, so "15" grants 300 gold and then one DoubleCoins. A
		// '-' joins with the following digit, so "-3" parses to -3, which matches no effect; a '-'
		// must not be the last character.
		for(int i=0; i<str.Length; ++i)
		{
			string id = char.ToString(str[i]);
			if(id == "-")
			{
				id = "-"+str[i+1];
				++i;
			}
			num = int.Parse(id);
			GetItemEffect(num);
		}
	}
	

	/// <summary>
	/// Clears every daily-reward key so the next launch behaves like a first login.
	/// </summary>
	private void debug() {
		PlayerPrefs.DeleteKey("DailyItem1");
		PlayerPrefs.DeleteKey("DailyItem2");
		PlayerPrefs.DeleteKey("DailyItem3");
		PlayerPrefs.DeleteKey("DailyItem4");
		PlayerPrefs.DeleteKey("DailyItem5");
		
		
		
		
		
		PlayerPrefs.DeleteKey("LastLoginDateTime");
		PlayerPrefs.DeleteKey("bExchange");
		PlayerPrefs.DeleteKey("ContinueLoginNumber");
	}

	// For a Daily Logon Need Getting Item 
	public void Invoke_RandomDailyItem() {
		//Gold
		m_randomId = Random.Range(0,1);
		// Random.Range with int arguments excludes the upper bound, so Range(0,1) always returns 0
		// and this slot always receives the picture. Range(0,3) returns 0, 1 or 2, choosing one of
		// three pictures.
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(0, "Pic_Gold_01");
		//Gold
		m_randomId = Random.Range(0,1);
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(1, "Pic_Gold_02");
		//Gold
		m_randomId = Random.Range(0,1);
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(2, "Pic_Gold_01");
		//PowerUp
		m_randomId = Random.Range(0,3);
		// Slot 2 receives a second picture, a power-up, after its gold picture.
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(2, "Pic_Item_03_Dash");
		else if(m_randomId == 1) DailyLoginPlugin.m_pIns.GetDailyItemPic(2, "Pic_Item_01_DoubleCoins");
		else if (m_randomId == 2) DailyLoginPlugin.m_pIns.GetDailyItemPic(2, "Pic_Item_02_DoubleSoul");
		//Gold
		m_randomId = Random.Range(0,2);
		if (m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(3, "Pic_Gold_02");
		else DailyLoginPlugin.m_pIns.GetDailyItemPic(3, "Pic_Gold_03");
		//PowerUp
		m_randomId = Random.Range(0,3);
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(3, "Pic_Item_03_Dash");
		else if(m_randomId == 1) DailyLoginPlugin.m_pIns.GetDailyItemPic(3, "Pic_Item_01_DoubleCoins");
		else if (m_randomId == 2) DailyLoginPlugin.m_pIns.GetDailyItemPic(3, "Pic_Item_02_DoubleSoul");
		//Gold
		m_randomId = Random.Range(0,1);
		if (m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Gold_01");
		//Gold
		m_randomId = Random.Range(0,3);
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Gold_02");
		else if(m_randomId == 1) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Gold_03");
		else if(m_randomId == 2) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Gold_04");
		//PowerUp
		m_randomId = Random.Range(0,3);
		if(m_randomId == 0) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Item_01_DoubleCoins");
		else if (m_randomId == 1) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Item_02_DoubleSoul");
		else if (m_randomId == 2) DailyLoginPlugin.m_pIns.GetDailyItemPic(4, "Pic_Item_03_Dash");
	}
	

	
	/// <summary>
	/// Codes 1 to 4 add 300, 500, 800 or 1000 gold and refresh the money display. Codes 5 to 7 add
	/// one power-up. Any other code, including 0 and negative codes, does nothing.
	/// </summary>
	private void GetItemEffect(int id)
	{
		
		if(id == 1)
		{
			GameUIController.m_pIns.TotalMoney += 300;
			GameUIController.m_pIns.UpdateMoneyDisplay();
		}
		else if(id == 2)
		{
			GameUIController.m_pIns.TotalMoney += 500;
			GameUIController.m_pIns.UpdateMoneyDisplay();
		}
		else if(id == 3)
		{
			GameUIController.m_pIns.TotalMoney += 800;
			GameUIController.m_pIns.UpdateMoneyDisplay();
		}
		else if(id == 4)
		{
			GameUIController.m_pIns.TotalMoney += 1000;
			GameUIController.m_pIns.UpdateMoneyDisplay();
		}
		else if(id == 5)
		{
			GameUIController.m_pIns.AddItem(Item_Type.Item_DoubleCoins, 1);
		}
		else if(id == 6)
		{
			GameUIController.m_pIns.AddItem(Item_Type.Item_DoubleSoul, 1);
		}
		else if(id == 7)
		{
			GameUIController.m_pIns.AddItem(Item_Type.Item_BoostAhead, 1);
		}
	}
	// For a Daily Need Getting Item Pic
	public void Invoke_GetItemPic(string dayAndId) {
		
		// The first character is the slot index and the rest are picture codes, so "214" gives
		// slot 2 the pictures Pic_Gold_01 and Pic_Gold_04.
		int day = int.Parse(dayAndId.Substring(0,1));
		string picId = dayAndId.Substring(1, dayAndId.Length-1);
		for(int i=0; i<picId.Length; i++)
		{
			string id = picId.Substring(i,1);
			if(id == "-")
			{
				id = "-" + picId.Substring(i+1, 1);
				i++;
			}
			
			int num = int.Parse(id);
			Debug.Log("IdString:  "+id+" Int:  "+num);
			// Code 0 is only logged. Codes above 7 and negative codes show no picture.
			if(num == 0) Debug.Log("Get Item Pic Error , pic Id == 0");
			else if(num == 1) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Gold_01");
			else if(num == 2) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Gold_02");
			else if(num == 3) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Gold_03");
			else if(num == 4) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Gold_04");
			else if(num == 5) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Item_01_DoubleCoins");
			else if(num == 6) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Item_02_DoubleSoul");
			else if(num == 7) DailyLoginPlugin.m_pIns.GetDailyItemPic(day, "Pic_Item_03_Dash");
		}
	}
	
	
	//Get Additional Items Information
	private void GetExchangeItemNumber(string itemName) {
		// Only names ending in "Exchange" match; a gold name without that suffix, and any other
		// name, falls through to 1.
		string exchange = "Exchange";
		if(itemName == "Pic_Gold_01"+exchange) 
		{
			DailyLoginPlugin.m_pIns.m_exchangedItemNumber = 300;
		}
		else if(itemName == "Pic_Gold_02"+exchange) 
		{
			DailyLoginPlugin.m_pIns.m_exchangedItemNumber = 500;
		}
		else if(itemName == "Pic_Gold_03"+exchange) 
		{
			DailyLoginPlugin.m_pIns.m_exchangedItemNumber = 800;
		}
		else if(itemName == "Pic_Gold_04"+exchange) 
		{
			DailyLoginPlugin.m_pIns.m_exchangedItemNumber = 1000;
		}
		else{
			DailyLoginPlugin.m_pIns.m_exchangedItemNumber = 1;
		}
	}
	/// <summary>
	/// Maps each picture name to its enum value; any unknown name maps to Daily_Login_Item_None.
	/// </summary>
	private DAILY_LOGIN_ITEM_TYPE StringToType(string itemName)
	{
		if(itemName == "Pic_Gold_01") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_Gold_01;
		}
		else if(itemName == "Pic_Gold_02") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_Gold_02;
		}
		else if(itemName == "Pic_Gold_03") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_Gold_03;
		}
		else if(itemName == "Pic_Gold_04") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_Gold_04;
		}
		else if(itemName == "Pic_Item_01_DoubleCoins") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_01_DoubleCoins;
		}
		else if(itemName == "Pic_Item_02_DoubleSoul") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_02_DoubleSoul;
		}
		else if(itemName == "Pic_Item_03_Dash") 
		{
			return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_03_Dash;
		}
		return DAILY_LOGIN_ITEM_TYPE.Daily_Login_Item_None;
	}
	public void Invoke_DailyItemStringToInt(string itemName) {
		// Appends the enum's numeric value as text to the reward string of the plugin's current
		// m_tempDay, so repeated calls build a multi-code string.
		DailyLoginPlugin.m_pIns.m_dailyItem[DailyLoginPlugin.m_pIns.m_tempDay] += ((int)StringToType(itemName)).ToString();	
	}
	

}
