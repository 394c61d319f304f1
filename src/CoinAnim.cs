/*
 * OneEmitCoin pairs a spawned coin with its spawn time. CoinAnim instantiates coin prefabs as its
 * children, cycling through five local start positions. Each frame every coin moves along m_Dir,
 * grows and spins. A coin is destroyed once EMIT_TIME seconds have passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class OneEmitCoin
{
	public GameObject m_Obj;
	public float	m_CreateTime;
}

public class CoinAnim : MonoBehaviour {
	/// <summary>
	/// Cycled by posIndex, wrapping after the fifth entry.
	/// </summary>
	Vector3[] m_StartPos;
	int posIndex = 0;
	public Vector3 m_Dir;
	Vector3 m_EndPos;
	public static CoinAnim m_pIns = null;
	List<OneEmitCoin> m_EmitCoinList = null;
	public float m_Speed = 50.0f;
	public static float EMIT_TIME = 1.5f;
	public static float FLY_ROTATE_SPEED = 1000.0f;

	void Awake () 
	{
		m_pIns = this;

		m_EmitCoinList = new List<OneEmitCoin>();

		m_StartPos = new Vector3[5];
		m_StartPos[0] = new Vector3(-0.6f,1.0f, 3.5f);
		m_StartPos[1] = new Vector3(-0.8f,1.2f, 3.5f);
		m_StartPos[2] = new Vector3(-0.4f,0.8f, 3.5f);
		m_StartPos[3] = new Vector3(-0.8f,0.8f, 3.5f);
		m_StartPos[4] = new Vector3(-0.4f,1.2f, 3.5f);
	}
	

	void Start () 
	{
		// Normalized so m_Speed is units per second whatever length the inspector gave.
		m_Dir.Normalize();
	}

	// 产生一个金币
	public void AddOneCoin(int index)
	{
		OneEmitCoin oneCoin = new OneEmitCoin();

		oneCoin.m_Obj = GameObject.Instantiate(PrefabInterface.m_pIns.m_AnimCoinArray[index], Vector3.zero, Quaternion.identity) as GameObject;
		oneCoin.m_Obj.transform.parent = this.transform;

		// One random value is added to all three axes, so the jitter runs along the diagonal.
		float deltaPos = UnityEngine.Random.Range(-0.1f, 0.1f);
		
		oneCoin.m_Obj.transform.localPosition = m_StartPos[posIndex] + new Vector3(deltaPos, deltaPos, deltaPos);
		oneCoin.m_Obj.transform.localRotation = Quaternion.identity;
		// Integer Range excludes the upper bound, giving whole-degree tilts from -30 to 29 about
		// z.
		float rand= UnityEngine.Random.Range(-30, 30);
		Quaternion targetRotate = Quaternion.AngleAxis(rand, Vector3.forward);
		oneCoin.m_Obj.transform.localRotation = targetRotate;

		oneCoin.m_CreateTime = Time.time;

		m_EmitCoinList.Add(oneCoin);

		posIndex++;
		if(posIndex >= m_StartPos.Length)
		{
			posIndex = 0;
		}
	}

	void Update () 
	{
		Vector3 move = m_Speed * Time.deltaTime * m_Dir;

		List<OneEmitCoin> needDelList = new List<OneEmitCoin>();

		for(int i = 0; i < m_EmitCoinList.Count; i++)
		{
			// Expired coins are gathered and removed after the loop so indices stay valid while
			// iterating.
			if(m_EmitCoinList[i].m_CreateTime + EMIT_TIME < Time.time)
			{
				needDelList.Add(m_EmitCoinList[i]);
				continue;
			}

			// 位置
			m_EmitCoinList[i].m_Obj.transform.localPosition += move;

			// 放大
			Vector3 curScale = m_EmitCoinList[i].m_Obj.transform.localScale;
			// Scale grows by a factor of about 1+1.5·dt per frame, roughly 9x over the 1.5 s
			// lifetime.
			curScale *= (1.5f * Time.deltaTime + 1.0f);
			m_EmitCoinList[i].m_Obj.transform.localScale = curScale;

			// 旋转
			float rotateDelta = FLY_ROTATE_SPEED * Time.deltaTime;
			Quaternion spin = Quaternion.Euler(rotateDelta, 0.0f, 0.0f);

			Quaternion curRotation = m_EmitCoinList[i].m_Obj.transform.localRotation;
			m_EmitCoinList[i].m_Obj.transform.localRotation = curRotation * spin;
		}

		for(int i = 0; i < needDelList.Count; i++)
		{
			GameObject.Destroy(needDelList[i].m_Obj);
			m_EmitCoinList.Remove(needDelList[i]);
		}
		needDelList.Clear();
	}
}
