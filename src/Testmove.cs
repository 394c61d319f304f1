using UnityEngine;

public class Testmove : MonoBehaviour {

	public Vector3 dir;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in world space at 20 units per second times the length of dir, which is not
		// normalized.
		transform.position += dir * 20.0f * Time.deltaTime;
	}
}
