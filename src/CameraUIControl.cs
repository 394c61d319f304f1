/*
 * Forces a 2:3 aspect on this camera and switches global fog off only while it renders, turning it
 * back on afterwards.
 */
using UnityEngine;

public class CameraUIControl : MonoBehaviour {
	// Use this for initialization
	void Awake () 
	{
        camera.aspect = 0.6666667f;
	}

	void OnPreRender()
	{
		RenderSettings.fog = false;
	}
	
	void OnPostRender()
	{
		RenderSettings.fog = true;
	}
}
