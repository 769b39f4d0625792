using UnityEngine;

public class BG_Changer : MonoBehaviour
{
	public bool m_Change;
	public Texture m_Tex;

	// Update is called once per frame
	void Update()
	{
		if(m_Change)
			this.renderer.material.mainTexture=m_Tex;
	}
}
