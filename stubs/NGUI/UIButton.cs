// Stand-in for NGUI's UIButton (a UI plug-in): only the type, which PlayBackAnimController holds.
using UnityEngine;

public class UIButton : MonoBehaviour {
}
