using UnityEngine;

public class BES_AnimatedGUITexture : MonoBehaviour
{
	public Texture[] m_Frames;
	public float m_FramesPerSecond;
	// Both coordinates are fractions of screen width, like main's buttons.
	public float m_X;
	public float m_Y;
	public float m_LastX;
	public float m_LastY;
	public float m_LastWidth;
	public float m_LastHeight;

	void OnGUI()
	{
		// Sizes scale from an 800-pixel-wide layout.
		float scale=Screen.width/800.0f;
		Texture tex=m_Frames[(int)(Time.time*m_FramesPerSecond)%m_Frames.Length];

		m_LastX=m_X*Screen.width;
		m_LastY=m_Y*Screen.width;
		m_LastWidth=tex.width*scale;
		m_LastHeight=tex.height*scale;
		GUI.DrawTexture(new Rect(m_LastX,m_LastY,m_LastWidth,m_LastHeight),tex);
	}
}
