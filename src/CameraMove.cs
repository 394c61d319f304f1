/*
 * Moves this object along its forward axis at speed units per second. Each frame the current
 * road's RoadInfo is asked whether this frame's step reaches a turn point. If so, SceneBuilder is
 * told to turn and the object yaws 90 degrees left for ROAD_LEFT or right otherwise. An on-screen
 * button sets z back to -10.
 */
using UnityEngine;

// 相机跟随 
public class CameraMove : MonoBehaviour {
	public float speed = 20.0f;

	// Use this for initialization
	void Start () 
	{
		Debug.Log("CameraMove");
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 p = gameObject.transform.position;

		Vector3 move = speed * Time.deltaTime * transform.forward;
		p += move;

		gameObject.transform.position = p;

		// Without a SceneBuilder instance the object just keeps moving straight.
		if(null != SceneBuilder.m_pIns)
		{
			Transform roadTransform = SceneBuilder.m_pIns.m_CurrentRoad.m_Obj.transform;
			Vector3 position = roadTransform.InverseTransformPoint(gameObject.transform.position);
			
			RoadInfo roadInfo = RoadInfoManager.GetSingleton().GetRoadInfo(SceneBuilder.m_pIns.m_CurrentRoad.m_ID);
			
			if(roadInfo != null)
			{
				// Position is in road-local space and the step length lets the check catch a turn
				// point crossed within one frame.
				if(roadInfo.BReachTurnPoint(position, move.magnitude))
				{
					Debug.LogWarning("BBBBBBBBBBBBBB   转弯点");
					
                    // 找到下个角度
                    float degree_y = 0.0f;
                    // Every road type other than ROAD_LEFT is handled as a right turn.
                    if (roadInfo.m_type == RoadType.ROAD_LEFT)
                    {
                       SceneBuilder.m_pIns.MoveToDirection(ROLE_ACTION.ACTION_TURN_LEFT);
                       degree_y = -90.0f;
                    }
                    else
                    {
                    SceneBuilder.m_pIns.MoveToDirection(ROLE_ACTION.ACTION_TURN_RIGHT);
                    degree_y = 90.0f;
                    }
                    
					Quaternion turn = Quaternion.AngleAxis(degree_y, Vector3.up);
					// Multiplying on the right turns about the object's own up axis, so forward
					// moves follow the new direction.
					gameObject.transform.localRotation *= turn;
					
					Debug.LogWarning("CCCCCCCCCCCCCC   " + SceneBuilder.m_pIns.m_CurrentRoad.m_Obj.transform.position); 
				}
			}
		}
	}


	#region 临时

	void OnGUI()
	{

		if(GUI.Button(new Rect(100, 100, 100, 100), "Start"))
		{
			Vector3 pos = gameObject.transform.position;
			pos.z = -10;
			gameObject.transform.position = pos;
		}
	}

	#endregion

}
