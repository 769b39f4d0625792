/*
 * Menu GUI chosen by scene name: on CrazyPig, when m_ShowMainMenu is set, start and exit buttons
 * load Level1 or quit; on Result, a button returns to CrazyPig. Clicks play the click sound from
 * BES_Init.
 */
using UnityEngine;

public class main : MonoBehaviour {
	public GUIStyle	m_Style;
	public GUIStyle	m_ExitStyle;
	public GUIStyle	m_EmptyStyle;
	public bool		m_ShowMainMenu=false;

	public int		m_SavedScore;

	public float	m_Start_X;
	public float	m_Start_Z;

	public float	m_Exit_X;
	public float	m_Exit_Z;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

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

    void OnGUI()
	{
		if(Application.loadedLevelName=="CrazyPig")
		{
			if(m_ShowMainMenu)
			{
				// Buttons scale with screen width against an 800-pixel base, and both x and y
				// offsets are fractions of width; at 1600 wide a 100-pixel texture draws 200
				// pixels.
				float scale=Screen.width/800.0f;
			
				if(GUI.Button(
					new Rect(m_Start_X*Screen.width,m_Start_Z*Screen.width,m_Style.normal.background.width*scale,m_Style.normal.background.height*scale),
					string.Empty,m_Style)){
					ClickSound();
					
					Application.LoadLevel("Level1");
				}
			
				if(GUI.Button(
					new Rect(m_Exit_X*Screen.width,m_Exit_Z*Screen.width,m_ExitStyle.normal.background.width*scale,m_ExitStyle.normal.background.height*scale),
					string.Empty,m_ExitStyle)){
					Application.Quit();
				}
			}
		}
		else if(Application.loadedLevelName=="Result")
		{
			BES_AnimatedGUITexture anigui=GameObject.Find("Button_Mainmenu").GetComponent<BES_AnimatedGUITexture>();

			// Invisible button laid over the last rectangle drawn by Button_Mainmenu's animated
			// texture.
			if(GUI.Button(new Rect(anigui.m_LastX,anigui.m_LastY,anigui.m_LastWidth,anigui.m_LastHeight),string.Empty,m_EmptyStyle)){
				ClickSound();
				Application.LoadLevel("CrazyPig");
			}
		}
	}
}
