// Stand-in for NGUI's UILabel (a UI plug-in): the text it shows. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}
