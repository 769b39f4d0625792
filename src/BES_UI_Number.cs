using UnityEngine;

public class BES_UI_Number : MonoBehaviour
{
	public string m_Text="";
	public bool m_Focus;
	public bool m_EditBox;
	public bool m_Changed;
	public Rect m_Rect;

	// Update is called once per frame
	void Update()
	{
		if(m_EditBox&&m_Focus)
		foreach(char c in Input.inputString)
		{
			if(c=='\b'){
				if(m_Text.Length>0)m_Text=m_Text.Substring(0,m_Text.Length-1);
			}
			else if(c=='\n'||c=='\r')m_Changed=true;
			else m_Text+=c;
		}
	}

	void OnGUI()
	{
		// An edit box with the focus shows a caret.
		GUI.Label(m_Rect,m_EditBox&&m_Focus?m_Text+"_":m_Text);
	}
}
