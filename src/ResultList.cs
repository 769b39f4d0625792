/*
 * Result screen: reads the last score and five saved name and score pairs from PlayerPrefs, with
 * missing values read as 0 or empty, ranks the last score among them, shows the top five and opens
 * a name edit box on the new row.
 */
using UnityEngine;
using System.Collections.Generic;



public class ResultList : MonoBehaviour
{
	public GUIStyle m_Style;
	List<string> m_vName=new List<string>();
	List<int> m_vScore=new List<int>();

	public BES_UI_Number[] m_SaveName;
	public BES_UI_Number[] m_Score;
	public int m_LastScore;

	int m_Idx=-1;


	// Use this for initialization
	void Start()
	{
		string strTmp=PlayerPrefs.GetString("LAST");
		m_LastScore=strTmp.Length<=0?0:int.Parse(strTmp);
		
		
		int i=-1;
		while((++i)<5)
		{
			m_vName.Add(PlayerPrefs.GetString("NAME"+i));
			strTmp=PlayerPrefs.GetString("SCORE"+i);
			m_vScore.Add(strTmp.Length<=0?0:int.Parse(strTmp));
		}
		
		
		i=-1;
		while((++i)<5)
		{
			// Strictly greater, so ties and a zero score never enter; 35 against 50,40,30,20,10
			// lands at index 2 and pushes 10 past the shown five.
			if(m_LastScore>m_vScore[i])
			{
				m_Idx=i;
				m_vScore.Insert(i,m_LastScore);
				m_vName.Insert(i,string.Empty);
				break;
			}
		}
		
		
		i=-1;
		while((++i)<5)
		{
			m_SaveName[i].m_Text=m_vName[i];
			m_Score[i].m_Text=m_vScore[i].ToString();
		}
		
		if(m_Idx>-1){
			m_SaveName[m_Idx].m_Focus=true;
			m_SaveName[m_Idx].m_EditBox=true;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// Once the name is entered, writes all five shown rows back and clears m_Idx so the save
		// happens once.
		if(m_Idx>-1)if(m_SaveName[m_Idx].m_Changed)
		{
			m_SaveName[m_Idx].m_EditBox=false;
			m_SaveName[m_Idx].m_Changed=false;
			int i=-1;
			while((++i)<5)
			{
				PlayerPrefs.SetString("SCORE"+i,m_Score[i].m_Text);
				PlayerPrefs.SetString("NAME"+i,m_SaveName[i].m_Text);
			}
			m_Idx=-1;
		}
	}
}
