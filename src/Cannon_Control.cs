using UnityEngine;

public class Cannon_Control : MonoBehaviour
{
	public Level m_Level;
	public GameObject m_Detonator;
	// How near the pointer an enemy must show, in pixels.
	public float m_Range;

	// Update is called once per frame
	void Update()
	{
		if(!Input.GetMouseButtonDown(0))return;

		GameObject[] enemys=GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject obj in enemys)
		{
			Transform enemy=obj.transform.FindChild("Enemy");
			Vector3 pos=Camera.main.WorldToScreenPoint(enemy.position);
			if(new Rect(pos.x-m_Range,pos.y-m_Range,m_Range*2,m_Range*2).Contains(Input.mousePosition)){
				GameObject det=Object.Instantiate(m_Detonator) as GameObject;
				det.transform.position=enemy.position;
				GameObject.Destroy(obj);

				m_Level.UpdateScore(true);
				return;
			}
		}
		m_Level.UpdateScore(false);
	}
}
