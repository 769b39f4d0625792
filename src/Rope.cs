/*
 * Animates an enemy's rope through its parent's BES_PlaneManager m_RateZ: it descends with speed
 * growing 5% per frame until reaching m_LimitZ, then springs with a decaying sine that also
 * stretches the Enemy child's z scale. After m_ShowTime seconds, counted from spawn and restarted
 * on landing, it rises and the whole enemy is destroyed.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
	Transform _transform;
	Renderer _renderer;
	Transform m_EnemyTransform;
	BES_PlaneManager m_PlaneMgr;

	public float m_LimitZ;
	public float m_Speed;
	bool m_SpringStart;
	public float m_Spring;
	public float m_SpringSpeed;
	float m_Sin;
	float m_Height;
	float m_EnemyScaleZ;
	
	public bool m_Hide;
	public float m_ShowTime;
	float m_Tm;


	// Use this for initialization
	void Start()
	{
		_transform=this.GetComponent<Transform>();
		_renderer=this.GetComponent<Renderer>();
		m_Height=renderer.material.mainTexture.height;
		m_PlaneMgr=transform.parent.gameObject.GetComponent<BES_PlaneManager>();
		m_EnemyTransform=_transform.parent.FindChild("Enemy");


		// Repeats the texture vertically in proportion to the rope's z scale over the texture
		// height.
		_renderer.material.SetTextureScale("_MainTex",new Vector2(1,_transform.localScale.z/m_Height));


		m_Tm=Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update()
	{
		// A show time of zero or less never triggers hiding here.
		if(!m_Hide)if(m_ShowTime>0)if(Time.realtimeSinceStartup-m_Tm>m_ShowTime){
			m_Hide=true;
		}

		if(m_Hide)
		{
			m_PlaneMgr.m_RateZ+=Time.deltaTime*m_Speed;
			if(m_PlaneMgr.m_RateZ>1.770833f){
				Object.Destroy(transform.parent.gameObject);
			}
			return;
		}

		if(m_SpringStart)
		{
			m_Sin+=Time.deltaTime*m_SpringSpeed;
			m_PlaneMgr.m_RateZ=m_LimitZ-Mathf.Sin(m_Sin)*m_Spring;

			Vector3 scale=m_EnemyTransform.localScale;
			scale.z=m_EnemyScaleZ+Mathf.Sin(m_Sin)*m_Spring*200.0f;
			m_EnemyTransform.localScale=scale;

			m_Spring*=0.95f;
		}
		else if(m_PlaneMgr.m_RateZ>m_LimitZ)
		{
			m_PlaneMgr.m_RateZ-=Time.deltaTime*m_Speed;
			m_Speed*=1.05f;
			if(m_PlaneMgr.m_RateZ<=m_LimitZ)
			{
				m_PlaneMgr.m_RateZ=m_LimitZ;

				m_EnemyScaleZ=m_EnemyTransform.localScale.z;
				m_SpringStart=true;
				
				// Reset so the later rise starts slowly.
				m_Speed=1;

				m_Tm=Time.realtimeSinceStartup;
			}
		}
	}
}
