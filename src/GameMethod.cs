/*
 * Title overlay: the first left click plays the click sound, starts the Level and destroys this
 * overlay, so it fires once.
 */
using UnityEngine;





public class GameMethod : MonoBehaviour
{
	public Level m_Level;




	// Use this for initialization
	void Start()
	{
		this.transform.position=new Vector3(0.0f,150.0f,0.0f);
	}
	

	// Update is called once per frame
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ClickSound();

			m_Level.StartGame();
			GameObject.Destroy(this.gameObject);
		}
	}


	/// <summary>
	/// Plays every AudioSource on BES_Init whose clip is named click.
	/// </summary>
	void ClickSound()
	{
		GameObject initObj=GameObject.Find("BES_Init");
		if(initObj==null)return;
		
		
		AudioSource[] objs=initObj.GetComponents<AudioSource>();
		foreach(AudioSource obj in objs)
		{
			if(obj.clip.name=="click")
				obj.Play();
		}
	}

}
