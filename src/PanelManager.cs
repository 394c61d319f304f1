/*
 * Holds the current panel's object, set by the scene and read by the tests.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour {
	public GameObject CurrentPanel;
}
