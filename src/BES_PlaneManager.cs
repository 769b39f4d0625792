using UnityEngine;

public class BES_PlaneManager : MonoBehaviour
{
	public float m_RateX;
	public float m_RateZ;
	// The world size of one rate.
	public float m_Size;
	Vector3 m_StartPos;

	// Use this for initialization
	void Start()
	{
		m_StartPos=this.transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		this.transform.position=m_StartPos+new Vector3(m_RateX*m_Size,0,m_RateZ*m_Size);
	}
}
