using UnityEngine;

/// <summary>
/// Holds no logic; it only exists as a component.
/// </summary>
public class LoadScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
