/*
 * Drives the main camera through a small state machine run in LateUpdate. Starting from idle, it
 * flies in toward Cam_Start_To_Pos while looking at the role, then hands over once the role is
 * more than 8 units ahead on z. After that it follows m_FocusObj, and timed random shakes can fix
 * the camera in place or resume following. Public methods only switch state or snap the transform,
 * and the next LateUpdate does the motion. The root transform carries yaw toward the focus while
 * m_ChildObj carries the pitch, so the two rotations are eased separately.
 */
using UnityEngine;

public class CameraFocus : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the instance that woke last; other scripts reach the camera through it.
    /// </summary>
    public static CameraFocus m_pIns = null;

    public static float Cam_Orthographic_Size = 5.0f;
    public static float Cam_Start_Speed = 1.0f;

    public static Vector3 Cam_Start_To_Pos = new Vector3(4, 5.93f, -25);
    public static Vector3 Cam_Init_Pos = new Vector3(0, 3.5f, -44);

    bool Cam_InitAnim_Arrive = false;

    public GameObject m_FocusObj;
    public GameObject m_ChildObj;
    /// <summary>
    /// Camera-to-focus offset in the camera's own axes; Follow and Reset rotate it into world space
    /// and subtract it from the focus position.
    /// </summary>
    public Vector3 m_FocusDelta;
    float m_RotateSpeed = 5.0f;
	/// <summary>
	/// False until the first follow flight reaches its orbit point; after that Follow only tracks
	/// x/z and eases height. ResetToInit clears it.
	/// </summary>
	bool m_HaveChased = false;

    private CameraState m_State = CameraState.START_STAY;

	/// <summary>
	/// Rest position that a shake jitters away from and StopShake puts back.
	/// </summary>
	Vector3 m_StartShakePos;
	float m_ShakeTimer;

    void Awake()
    {
        m_pIns = this;
    }

	void LateUpdate () {
        // While paused no state runs, so fly-ins, follows and shake timers freeze instead of
        // catching up.
        if (GameUIController.m_pIns.m_PauseGame)
        {
            return;
        }

        // START_STAY and FIX leave the transform untouched.
        if (m_State == CameraState.START_STAY)
        {

        }
        else if (m_State == CameraState.START_ANIM)
        {
            StartAnim_Move();
        }
        else if (m_State == CameraState.START_ANIM_END)
        {
            StartAnim_End_LookAt();
        }
        else if (m_State == CameraState.FOLLOW)
        {
            Follow();
        }
        else if (m_State == CameraState.SHAKE)
		{
			Shake(CameraState.FIX);
		}
		else if (m_State == CameraState.FIX)
		{
			
		}
		else if (m_State == CameraState.SHAKE_FOLLOW)
		{
			// Follows from the last unshaken position, so the shake ends where the follow is now.
			transform.position = m_StartShakePos;
            Follow();
			m_StartShakePos = transform.position;
			// When the timer expires, StopShake lands on the position Follow just produced and
			// returns to FOLLOW.
			Shake(CameraState.FOLLOW);
		}
    }

    // 开始动画，要等待开门，才开始
    public void StartAnim_Begin()
    {
        // Only sets state and projection; motion begins on the next LateUpdate.
        m_State = CameraState.START_ANIM;

        // 打开透视
        Camera.main.orthographic = false;
        Camera.main.fieldOfView = 60;

        // 设置角度
        gameObject.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
    }

    // 第一阶段：相机飞到指定点
    private void StartAnim_Move()
    {
        // 朝向目标飞去
        Vector3 deltaP = Cam_Start_To_Pos - transform.position;
        Vector3 dir = deltaP.normalized;
        // One unit per second faster than the role, e.g. role speed 10 gives 11 units/s, about
        // 0.18 per frame at 60 fps.
        float speed = RoleControl.m_pIns.getRoleSpeed() + 1.0f;
        Vector3 move = dir * Time.deltaTime * speed;

        // Snaps when this frame's step reaches or passes the target, so the camera never
        // overshoots and oscillates; e.g. 0.1 left with a 0.18 step snaps and moves on.
        if (move.magnitude >= deltaP.magnitude)
        {
            transform.position = Cam_Start_To_Pos;
            m_State = CameraState.START_ANIM_END;
        }
        else
        {
            transform.position += move;
        }

        Vector3 roleTargetPos = RoleLogic.m_pIns.m_CurrentRolePosTransform.position;

        transform.LookAt(roleTargetPos);
    }

    private void StartAnim_End_LookAt()
    {
        Vector3 roleTargetPos = RoleLogic.m_pIns.m_CurrentRolePosTransform.position;

        transform.LookAt(roleTargetPos);

        // Hands over once the role is more than 8 units ahead on world z, e.g. camera at z -25 and
        // role at -16 gives 9.
        float distance = roleTargetPos.z - transform.position.z;
        if (distance > 8.0f)
        {
            // 转动摄像机的摇晃的Obj
            m_ChildObj.transform.localRotation = transform.localRotation;
            transform.localRotation = Quaternion.identity;

            m_State = CameraState.FOLLOW;
        }
    }

	void StopShake(CameraState state)
	{
		transform.position = m_StartShakePos;
		m_State = state;
	}
	
	public void StartShake()
	{
		// The shake jitters around this position and StopShake returns to it.
		m_StartShakePos = transform.position;
		m_State = CameraState.SHAKE;
		// A fixed shake lasts 0.4 s and ends in FIX.
		m_ShakeTimer = 0.4f;
	}
	public void StartShakeFollow()
	{
		m_StartShakePos = transform.position;
		m_State = CameraState.SHAKE_FOLLOW;
		m_ShakeTimer = 0.2f;
	}
	public void StartShakeFollow(float shakeTime)
	{
		m_StartShakePos = transform.position;
		m_State = CameraState.SHAKE_FOLLOW;
		m_ShakeTimer = shakeTime;
	}
	
	public void StartMove()
	{
		m_State = CameraState.FOLLOW;
	}

	public void FixCamera()
	{
		m_State = CameraState.FIX;
	}
	
	/// <summary>
	/// Back to the idle orthographic view at Cam_Init_Pos; StartAnim_Begin must run again to replay
	/// the fly-in.
	/// </summary>
	public void ResetToInit()
	{
        m_HaveChased = false;
        Cam_InitAnim_Arrive = false;
        m_State = CameraState.START_STAY;

        // 透视摄像机归位
        transform.position = Cam_Init_Pos;
        Camera.main.orthographic = true;
     	Camera.main.orthographicSize = Cam_Orthographic_Size;

        // 转回中间
        transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
        // 转动摄像机的摇晃的Obj
        m_ChildObj.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Snaps straight to the follow offset using the camera's current rotation; m_HaveChased is
	/// left as is, so an unfinished chase still runs.
	/// </summary>
	public void Reset()
	{
        Vector3 delta = transform.TransformDirection(m_FocusDelta);
         transform.position = m_FocusObj.transform.position - delta;
		StartMove();
	}
	

    // 摄像机终场动画
    void CameraAnim()
    {
    }
	
	void Follow()
	{
		// 1,旋转和角色对齐
        transform.localRotation = Quaternion.Lerp(transform.localRotation, m_FocusObj.transform.localRotation, Time.deltaTime * m_RotateSpeed);
		// 2,根据差值修改焦点
        Vector3 delta = transform.TransformDirection(m_FocusDelta);
        Vector3 desPos = m_FocusObj.transform.position - delta;

		// 飞行到一个轨道点
		if(!m_HaveChased)
		{
            // Caps the chase height at 5.93, the same value as the fly-in target y and the
            // fallback road height.
            if (desPos.y > 5.93f)
            {
                desPos.y = 5.93f;
            }

			Vector3 deltaP = desPos - transform.position;
			Vector3 dir = deltaP.normalized;
            float speed = RoleControl.m_pIns.getRoleSpeed() + 2.0f;
            Vector3 move = dir * Time.deltaTime * speed;
			
			// Strictly greater, so an exactly equal step moves instead of snapping and arrival is
			// taken next frame.
			if(move.magnitude > deltaP.magnitude)
			{
				m_HaveChased = true;
				this.transform.position = desPos;
                // Runs once per chase, because m_HaveChased is now true.
                SceneStartObj.m_pIns.ResetAnimDoorBreak();
			}
			else
			{
				transform.position += move;
			}
		}
		else
		{
			// 计算高度即可
			Vector3 followPos = new Vector3(desPos.x, transform.position.y, desPos.z);

            // 摄像机高度渐渐变化到指定值
            float targetHeight = GetRoadSectionHeight();
            float deltaHeight = targetHeight - transform.position.y;

            // Within 0.001 it snaps, avoiding endless tiny steps.
            if (Mathf.Abs(deltaHeight) < 0.001f)
            {
                transform.position = new Vector3(followPos.x, targetHeight, followPos.z);
            }
            else
            {
                // Sign only, so height changes at a fixed 1 unit/s; e.g. from 5.93 to 4.93 takes
                // one second, -0.02 per frame at 50 fps.
                float dir = deltaHeight / Mathf.Abs(deltaHeight);
                float heightMoveSpeed = 1.0f;
                float move = dir * Time.deltaTime * heightMoveSpeed;   // 1秒钟走deltaX 升降需要的时间

                if (Mathf.Abs(move) > Mathf.Abs(deltaHeight))
                {
                    transform.position = new Vector3(followPos.x, targetHeight, followPos.z);
                }
                else
                {
                    transform.position = new Vector3(followPos.x, followPos.y + move, followPos.z);
                }
            }
		}
		
		// 增加视野偏移
        Quaternion fixTarget = Quaternion.AngleAxis(25.0f, Vector3.right);
        // Child pitch eases toward 25 degrees about x, independent of the root's yaw.
        m_ChildObj.transform.localRotation = Quaternion.Lerp(m_ChildObj.transform.localRotation, fixTarget, Time.deltaTime * m_RotateSpeed);
	}

	// 抖动摄像机
	void Shake(CameraState state)
	{
		float delta = Time.deltaTime;

		m_ShakeTimer -= delta;
		
		// Counts down with deltaTime; once negative, the rest position is restored and the given
		// state takes over.
		if(m_ShakeTimer < 0.0f)
		{
			StopShake(state);
		}
		else
		{
			float decTime = 0.03f;

            // Offsets x and y by up to ±0.1 from the current position; in SHAKE nothing restores
            // between frames, so offsets add up until StopShake, while SHAKE_FOLLOW restores first
            // each frame.
            Vector3 shakeValue = new Vector3(0.1f, 0.1f, 0.0f);
			if(shakeValue.x >= 0.0f)
			{
				Vector3 p = transform.position;
				p.x += UnityEngine.Random.Range(-shakeValue.x, shakeValue.x);
				transform.position = p;
				
				shakeValue.x -= decTime * delta;
			}

			if(shakeValue.y >= 0.0f)
			{
				Vector3 p = transform.position;
				p.y += UnityEngine.Random.Range(-shakeValue.y, shakeValue.y);
				transform.position = p;
				
				shakeValue.y -= decTime * delta;
			}

			if(shakeValue.z >= 0.0f)
			{
				Vector3 p = transform.position;
				p.z += UnityEngine.Random.Range(-shakeValue.z, shakeValue.z);
				transform.position = p;
				
				shakeValue.z -= decTime * delta;
			}
		}
	}


    /// <summary>
    /// Maps the focus into the current road's local space, picks its section by index and returns
    /// that section type's height from Common; 5.93 when no RoadInfo exists for the road ID.
    /// </summary>
    private float GetRoadSectionHeight()
    {
        CreateRoadInfo roadObj = SceneBuilder.m_pIns.GetCurrentRoad();

        Transform roadTransform = roadObj.m_Obj.transform;
        Vector3 focusLocalPos = roadTransform.InverseTransformPoint(m_FocusObj.transform.position);
        

        RoadInfo roadInfo = RoadInfoManager.GetSingleton().GetRoadInfo(roadObj.m_ID);
        if(roadInfo == null)
        {
            return 5.93f;
        }
        
        int index = roadInfo.CalPosInSectionIndex(focusLocalPos);

        SectionInfo si = roadInfo.m_SectionList[index];

        // 计算相对于0点的位置
        return Common.GetSectionCameraHeight(si.m_type);
    }

}
