/*
 * Runs one play session: it stays inactive with cannon and menu hidden until StartGame, then
 * spawns enemies on a real-time timer, raising m_Level each time m_Count meets the quota. At level
 * 7 spawning stops; once no Enemy-tagged objects remain, cannon control is disabled, the
 * mission-complete animation plays, and when it ends the score is stored under LAST and the Result
 * scene loads.
 */
using UnityEngine;





public class Level : MonoBehaviour
{
	public GameObject m_EnemyPrefab;
	public Cloud m_Cloud;
	public int m_Level;
	int m_Count;
	float m_Tm;
	float m_RespawnTime;
	int m_RespawnCount;
	bool m_End;
	bool m_GameMethod;
	int m_Score;
	float m_CloudTm;
	float m_CloudWait=3.0f;
	int m_EnemyY=70;
	public Cannon_Control m_Control;
	public BG_Changer m_BG_Changer;
	public BES_UI_Number m_UIScore;
	public GameObject m_MissionComplete;
	public GameObject m_Cannon;
	public GameObject m_Gamemenu;


	int m_Combo;


	// Use this for initialization
	void Start()
	{
		m_GameMethod=true;

		this.gameObject.active=false;
		
		m_Cannon.active=false;
		m_Gamemenu.active=false;
	}
	
	public void StartGame()
	{
		m_GameMethod=false;

		this.gameObject.active=true;
		
		m_Cannon.active=true;
		m_Gamemenu.active=true;

		m_RespawnCount=10;
		m_RespawnTime=3;
		m_Tm=Time.realtimeSinceStartup;
		RespawnEnemy();

		// Reset after the first spawn above, so that enemy doesn't count toward the level 0 quota.
		m_Level=0;
		m_Count=0;
		m_Score=0;

		m_CloudTm=Time.realtimeSinceStartup;
		m_CloudWait=3.0f;
	}

	public void UpdateScore(bool bEnemy)
	{
		if(bEnemy){
			++m_Combo;
			// E.g. at level 2 a hit raising combo to 3 adds (2+3+1)*5=30; a miss drops combo by
			// one and costs 5, floored at zero.
			m_Score+=(m_Level+m_Combo+1)*5;
		}
		else{
			if(m_Combo>0)--m_Combo;
			m_Score-=5;
			if(m_Score<0)m_Score=0;
		}
		m_UIScore.m_Text=m_Score.ToString();
	}

	public void RespawnEnemy()
	{
		GameObject obj=Object.Instantiate(m_EnemyPrefab) as GameObject;
		Rope rope=obj.transform.FindChild("Line").GetComponent<Rope>();

		rope.m_LimitZ=Random.Range(0.75f,1.4f);


		obj.transform.position=new Vector3(Random.Range(-83,353),m_EnemyY,obj.transform.position.z);


		// Spawn heights step from 70 to 90, then wrap back to 70.
		if((++m_EnemyY)>90)m_EnemyY=70;


		++m_Count;


		rope.m_ShowTime=Random.Range(10,15);
		if(m_Level>=3)rope.m_ShowTime=Random.Range(5,10);
		if(m_Level>=6)rope.m_ShowTime=Random.Range(2,5);
	}
	
	// Update is called once per frame
	void Update()
	{
		if(m_GameMethod){
			return;
		}

		if(m_End)
		{
			if(!m_MissionComplete.animation.isPlaying){
				if(Application.loadedLevelName=="Level1"){
					PlayerPrefs.SetString("LAST",m_Score.ToString());
					Application.LoadLevel("Result");
				}
			}
			return;
		}


		if(m_Level<7)
		if(Time.realtimeSinceStartup-m_Tm>m_RespawnTime)
		{
			RespawnEnemy();
			// Random.Range(0,99) yields 0 to 98, so about one tick in twenty spawns a second
			// enemy.
			if(Random.Range(0,99)<5)RespawnEnemy();

			if(m_Count>=m_RespawnCount)
			{
				++m_Level;

				// Cumulative quota and interval become 20/2.5, 30/2.0, 40/1.5, 60/1.0, 80/0.5 with
				// the background change, then 160; reaching 7 stops spawning.
				switch(m_Level)
				{
				case 1:	m_RespawnCount+=10;	m_RespawnTime-=0.5f;	break;
				case 2:	m_RespawnCount+=10;	m_RespawnTime-=0.5f;	break;
				case 3:	m_RespawnCount+=10;	m_RespawnTime-=0.5f;	break;
				case 4:	m_RespawnCount+=20;	m_RespawnTime-=0.5f;	break;
				case 5:	m_RespawnCount+=20;	m_RespawnTime-=0.5f;	m_BG_Changer.m_Change=true;	break;
				case 6:	m_RespawnCount+=80;							break;
				case 7:	
					break;
				}
			}
			m_Tm=Time.realtimeSinceStartup;
		}


		GameObject[] detonators=GameObject.FindGameObjectsWithTag("Detonator");
		// Trims detonators, removing one per frame while four or more exist.
		if(detonators.Length>=4){
			Destroy(detonators[0]);
		}


		{	
			GameObject[] enemys=GameObject.FindGameObjectsWithTag("Enemy");
			if(m_Level==7){
				if(enemys.Length<=0){
					m_End=true;
					m_Control.enabled=false;
					m_MissionComplete.animation.Play();
				}
			}
		}


		if(Time.realtimeSinceStartup-m_CloudTm>m_CloudWait){
			Object.Instantiate(m_Cloud);
			m_CloudTm=Time.realtimeSinceStartup;
			m_CloudWait=Random.Range(20.0f,30.0f);
		}
	}
}
