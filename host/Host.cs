/*
 * Drives the engine from text: every command ends in whole 0.02-second frames of
 * Application.Frame, and a click or typed text lasts only for the first of those frames, because
 * Frame clears Input afterwards. After each command Main prints the loaded level, the game time,
 * the lines GUI drew in the latest frame and the GUI position of each enemy in play, so a session
 * reads as a log of screens.
 */
using UnityEngine;

// The start: builds the three levels from the scripts, as the editor's scenes would, and plays
// them on typed commands.
public static class Host
{
	public static void Main()
	{
		Start("CrazyPig");
		// The loop begins with an empty line, so the first state is printed before any input. An
		// empty or unknown command changes nothing, and the loop also ends at end of input or once
		// the game calls Application.Quit.
		for(string line="";!Application.m_Quit&&line!="quit";line=System.Console.ReadLine()??"quit"){
			string[] a=line.Split(' ');
			if(a[0]=="click")Click(float.Parse(a[1]),float.Parse(a[2]));
			if(a[0]=="type")Type(line.Substring(5));
			if(a[0]=="wait")Wait(float.Parse(a[1]));
			System.Console.WriteLine($"{Application.loadedLevelName} {Time.time:0.00}s");
			foreach(string drawn in GUI.m_Drawn)System.Console.WriteLine("  "+drawn);
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")){
				Vector3 p=ScreenPoint(enemy);
				System.Console.WriteLine($"  enemy {p.x:0} {p.y:0}");
			}
		}
	}

	public static void Start(string level)
	{
		Application.m_Levels["CrazyPig"]=CrazyPig;
		Application.m_Levels["Level1"]=Level1;
		Application.m_Levels["Result"]=Result;
		// LoadLevel only records the name; the one frame run by Wait clears all objects, runs the
		// builder and gives the new components Start, Update and OnGUI.
		Application.LoadLevel(level);
		Wait(0.02f);
	}

	/// <summary>
	/// Takes GUI coordinates, with y down from the top, and turns them into Input's y-up form:
	/// click 400 220 puts the mouse at (400, 260) on the 480-pixel screen.
	/// </summary>
	public static void Click(float x,float y){Input.mousePosition=new Vector3(x,Screen.height-y,0);Input.m_Click=true;Wait(0.02f);}
	public static void Type(string text){Input.inputString=text+"\n";Wait(0.02f);}
	/// <summary>
	/// Seconds become a rounded count of 0.02-second frames, so 3.1 runs 155 frames and a zero or
	/// negative value runs none.
	/// </summary>
	public static void Wait(float seconds){for(int i=(int)System.Math.Round(seconds*50);i>0;i--)Application.Frame(0.02f);}

	public static Vector3 ScreenPoint(GameObject enemy)
	{
		// Camera.main is set only by a Camera's Start, so this needs Level1 to have run a frame.
		// The y flip makes the result fit Click.
		Vector3 p=Camera.main.WorldToScreenPoint(enemy.transform.FindChild("Enemy").position);
		return new Vector3(p.x,Screen.height-p.y,0);
	}

	static Texture Tex(string name,int width=200,int height=60)=>new Texture{name=name,width=width,height=height};

	static T Add<T>(string name,GameObject parent=null) where T:Component,new()
	{
		GameObject obj=new GameObject(name);
		obj.transform.parent=parent?.transform;
		return obj.AddComponent<T>();
	}

	static void Init()=>Add<AudioSource>("BES_Init").clip=new AudioClip{name="click"};

	public static void CrazyPig()
	{
		Init();
		main menu=Add<main>("Main");
		menu.m_ShowMainMenu=true;
		menu.m_Style=new GUIStyle{normal={background=Tex("start")}};
		menu.m_ExitStyle=new GUIStyle{normal={background=Tex("exit")}};
		menu.m_Start_X=menu.m_Exit_X=0.375f;
		menu.m_Start_Z=0.25f;
		menu.m_Exit_Z=0.35f;
		Message message=Add<Message>("Message");
		message.m_Delay=3;
		// The prefab is inactive, so it stays out of play until a copy is made with Instantiate.
		GameObject msg=message.m_MsgPrefab=new GameObject("Msg"){active=false};
		msg.AddComponent<Animation>().clip=new AnimationState{name="Message",length=2};
		msg.AddComponent<BES_PlaneManager>().m_Size=100;
		msg.AddComponent<MessageAnimation>().m_Tex=new[]{Tex("msg1"),Tex("msg2")};
		Add<Renderer>("Plane001",msg);
	}

	// The camera shows the spawn range, x -83..353; an enemy starts above the top.
	public static void Level1()
	{
		Init();
		Camera cam=Add<Camera>("Main Camera");
		// A size of 131 over the 480-pixel height gives about 1.83 pixels per world unit, so
		// screen x 400 is world x 135 and the 800-pixel width spans about 437 units.
		cam.orthographicSize=131;
		cam.transform.position=new Vector3(135,200,130);
		Level level=Add<Level>("Level");
		GameObject enemy=level.m_EnemyPrefab=new GameObject("Enemy"){active=false,tag="Enemy"};
		BES_PlaneManager mgr=enemy.AddComponent<BES_PlaneManager>();
		mgr.m_RateZ=1.8f;
		// The enemy sits m_RateZ times m_Size, 1.8 × 150 = 270 units, along z from where it
		// started.
		mgr.m_Size=150;
		Rope rope=Add<Rope>("Line",enemy);
		rope.transform.localScale=new Vector3(1,1,300);
		rope.gameObject.AddComponent<Renderer>().material.mainTexture=Tex("rope",8,32);
		rope.m_Speed=0.5f;
		rope.m_Spring=0.1f;
		rope.m_SpringSpeed=10;
		Add<Renderer>("Enemy",enemy);
		Cloud cloud=level.m_Cloud=Add<Cloud>("Cloud");
		cloud.gameObject.active=false;
		cloud.transform.position=new Vector3(-180,10,200);
		cloud.m_Speed=10;
		// Once active, the cloud moves at 10 units a second and takes (450 + 180) / 10 = 63
		// seconds to pass m_EndX and destroy itself.
		cloud.m_EndX=450;
		Cannon_Control cannon=level.m_Control=Add<Cannon_Control>("Cannon");
		cannon.m_Level=level;
		cannon.m_Detonator=new GameObject("Detonator"){active=false,tag="Detonator"};
		// A click hits an enemy whose screen point lies within 20 pixels of it on both axes.
		cannon.m_Range=20;
		level.m_Cannon=cannon.gameObject;
		level.m_BG_Changer=Add<BG_Changer>("Background");
		level.m_BG_Changer.m_Tex=Tex("background2");
		level.m_BG_Changer.gameObject.AddComponent<Renderer>().material.mainTexture=Tex("background1");
		level.m_Gamemenu=new GameObject("Gamemenu");
		level.m_UIScore=Add<BES_UI_Number>("Score",level.m_Gamemenu);
		level.m_UIScore.m_Text="0";
		level.m_UIScore.m_Rect=new Rect(10,10,100,30);
		Animation complete=Add<Animation>("MissionComplete");
		complete.clip=new AnimationState{name="MissionComplete",length=3};
		complete.playAutomatically=false;
		level.m_MissionComplete=complete.gameObject;
		Add<GameMethod>("GameMethod").m_Level=level;
	}

	public static void Result()
	{
		Init();
		ResultList list=Add<ResultList>("ResultList");
		list.m_SaveName=new BES_UI_Number[5];
		list.m_Score=new BES_UI_Number[5];
		for(int i=0;i<5;i++){
			list.m_SaveName[i]=Add<BES_UI_Number>("Name"+i);
			list.m_SaveName[i].m_Rect=new Rect(250,100+i*40,200,30);
			list.m_Score[i]=Add<BES_UI_Number>("Score"+i);
			list.m_Score[i].m_Rect=new Rect(470,100+i*40,100,30);
		}
		BES_AnimatedGUITexture button=Add<BES_AnimatedGUITexture>("Button_Mainmenu");
		button.m_Frames=new[]{Tex("mainmenu1"),Tex("mainmenu2")};
		button.m_FramesPerSecond=2;
		button.m_X=0.375f;
		button.m_Y=0.4f;
		Add<main>("Main");
	}
}
