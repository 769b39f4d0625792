/*
 * Spawned message plays its Message clip at half speed with a random horizontal rate and a random
 * texture from m_Tex, and destroys itself once the animation stops.
 */
using UnityEngine;

public class MessageAnimation : MonoBehaviour
{
	Animation _animation;
	public Texture[] m_Tex;


	// Use this for initialization
	void Start()
	{
		_animation=this.animation;
		_animation["Message"].speed=0.5f;

		BES_PlaneManager mgr=GetComponent<BES_PlaneManager>();
		mgr.m_RateX=Random.Range(-0.3f,0.3f);

		this.transform.FindChild("Plane001").renderer.material.mainTexture=
			m_Tex[Random.Range(0,m_Tex.Length)];
	}
	
	// Update is called once per frame
	void Update()
	{
		if(!_animation.isPlaying){
			GameObject.Destroy(this.gameObject);
		}
	}
}
