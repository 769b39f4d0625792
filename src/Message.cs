using UnityEngine;

public class Message : MonoBehaviour {
	public GameObject m_MsgPrefab;
	public float m_Delay;
	float m_Tm;
	// Use this for initialization
	void Start () {
		m_Tm=Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns one message every m_Delay seconds of real time, ignoring Time.timeScale.
		if(Time.realtimeSinceStartup-m_Tm>m_Delay){
			Object.Instantiate(m_MsgPrefab);
			m_Tm=Time.realtimeSinceStartup;
		}
	}
}
