using UnityEngine;

public class Cloud : MonoBehaviour
{
	public float m_Speed;
	public float m_EndX;

	// Update is called once per frame
	void Update()
	{
		Vector3 pos=this.transform.position;
		pos.x+=Time.deltaTime*m_Speed;
		this.transform.position=pos;

		if(pos.x>m_EndX)
			GameObject.Destroy(this.gameObject);
	}
}
