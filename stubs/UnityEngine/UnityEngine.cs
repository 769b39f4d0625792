// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// game's scripts and the host call. Nothing is drawn: a GUI call adds a line for the host to
// print, and a sound is a printed line. The host's part is Application.Frame and the m_ fields.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x,y;
		public Vector2(float x,float y){this.x=x;this.y=y;}
	}

	public struct Vector3
	{
		public float x,y,z;
		public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;}
		public static Vector3 operator+(Vector3 a,Vector3 b)=>new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator-(Vector3 a,Vector3 b)=>new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
	}

	public struct Rect
	{
		public float x,y,width,height;
		public Rect(float x,float y,float width,float height){this.x=x;this.y=y;this.width=width;this.height=height;}
		public bool Contains(Vector3 p)=>p.x>=x&&p.x<x+width&&p.y>=y&&p.y<y+height;
		public override string ToString()=>$"{x:0} {y:0} {width:0}x{height:0}";
	}

	public class Object
	{
		public string name;

		// Copies a prefab, an inactive GameObject, whole: the copy plays.
		public static Object Instantiate(Object original)
		{
			GameObject obj=original as GameObject??((Component)original).gameObject;
			GameObject copy=Copy(obj,null);
			copy.active=true;
			return original is GameObject?copy:copy.m_Components[obj.m_Components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject obj,Transform parent)
		{
			GameObject copy=new GameObject(obj.name){active=obj.active,tag=obj.tag};
			copy.m_Components.Clear();
			foreach(Component c in obj.m_Components){
				Component k=(Component)c.MemberwiseClone();
				k.gameObject=copy;
				k.m_Started=false;
				if(k is Renderer r)r.material=(Material)r.material.MemberwiseClone();
				copy.m_Components.Add(k);
			}
			copy.transform.parent=parent;
			foreach(GameObject child in obj.Children())Copy(child,copy.transform);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject g=(GameObject)obj;
			g.m_Destroyed=true;
			GameObject.m_All.Remove(g);
			foreach(GameObject child in g.Children())Destroy(child);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> m_All=new List<GameObject>();
		public List<Component> m_Components=new List<Component>();
		public bool active=true,m_Destroyed;
		public string tag="Untagged";

		public GameObject(string name)
		{
			this.name=name;
			AddComponent<Transform>();
			m_All.Add(this);
		}

		public bool m_InPlay=>active&&!m_Destroyed&&(transform.parent==null||transform.parent.gameObject.m_InPlay);
		public List<GameObject> Children()=>m_All.FindAll(g=>g.transform.parent==transform);
		public Transform transform=>GetComponent<Transform>();
		public Animation animation=>GetComponent<Animation>();

		public T AddComponent<T>() where T:Component,new()
		{
			T c=new T{gameObject=this};
			m_Components.Add(c);
			return c;
		}

		public T GetComponent<T>()=>GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>()=>m_Components.OfType<T>().ToArray();
		public static GameObject Find(string name)=>m_All.Find(g=>g.m_InPlay&&g.name==name);
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)=>m_All.FindAll(g=>g.m_InPlay&&g.tag==tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool m_Started;
		public Transform transform=>gameObject.transform;
		public Renderer renderer=>GetComponent<Renderer>();
		public Animation animation=>GetComponent<Animation>();
		public T GetComponent<T>()=>gameObject.GetComponent<T>();
		public T[] GetComponents<T>()=>gameObject.GetComponents<T>();
	}

	public class Transform : Component
	{
		public Vector3 localPosition,localScale=new Vector3(1,1,1);
		public Transform parent;
		/// <summary>
		/// Adds up the parents' local positions only; Unity also applies each parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position
		{
			get=>parent==null?localPosition:parent.position+localPosition;
			set=>localPosition=parent==null?value:value-parent.position;
		}
		public Transform FindChild(string name)=>gameObject.Children().Find(g=>g.name==name)?.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour {}

	public class Texture : Object
	{
		public int width,height;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		// Nothing is drawn, so the scale has no use here.
		public void SetTextureScale(string propertyName,Vector2 scale){}
	}

	public class Renderer : Component
	{
		public Material material=new Material();
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play(){System.Console.WriteLine("sound: "+clip.name);}
	}

	public class AnimationState
	{
		public string name;
		public float length,speed=1;
	}

	// One clip, playing from Play until its length over its speed has passed.
	public class Animation : Behaviour
	{
		public AnimationState clip;
		public bool playAutomatically=true;
		float m_PlayTime=-1;
		public AnimationState this[string name]=>clip.name==name?clip:null;
		public bool isPlaying=>m_PlayTime>=0&&(Time.time-m_PlayTime)*clip.speed<clip.length;
		public void Play(){m_PlayTime=Time.time;}
		void Start(){if(playAutomatically)Play();}
	}

	// Looks straight down: world x and z show as screen x and y (y up, from the bottom).
	public class Camera : Behaviour
	{
		public float orthographicSize;
		/// <summary>
		/// Stays null until this camera's Start has run, unlike Unity, which returns the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		void Start(){main=this;}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float scale=Screen.height/(2*orthographicSize);
			Vector3 c=transform.position;
			return new Vector3(Screen.width/2+(p.x-c.x)*scale,Screen.height/2+(p.z-c.z)*scale,c.y-p.y);
		}
	}

	public class GUIStyleState
	{
		public Texture background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal=new GUIStyleState();
	}

	// Rects are in GUI coordinates, y down from the top.
	public static class GUI
	{
		public static List<string> m_Drawn=new List<string>();

		public static bool Button(Rect position,string text,GUIStyle style)
		{
			m_Drawn.Add("button "+position+" "+(text==""?style?.normal.background?.name:text));
			return Input.m_Click&&position.Contains(new Vector3(Input.mousePosition.x,Screen.height-Input.mousePosition.y,0));
		}

		public static void Label(Rect position,string text){m_Drawn.Add("label "+position+" "+text);}
		public static void DrawTexture(Rect position,Texture image){m_Drawn.Add("texture "+position+" "+image.name);}
	}

	public static class Screen
	{
		public static int width=800,height=480;
	}

	public static class Time
	{
		public static float time,deltaTime;
		/// <summary>
		/// Unlike Unity, this is game time, moved only by Frame, not real time.
		/// </summary>
		public static float realtimeSinceStartup=>time;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static string inputString="";
		public static bool m_Click;
		public static bool GetMouseButtonDown(int button)=>button==0&&m_Click;
	}

	public static class Random
	{
		static System.Random m_Random=new System.Random();
		public static float Range(float min,float max)=>min+(float)m_Random.NextDouble()*(max-min);
		public static int Range(int min,int max)=>m_Random.Next(min,max);
	}

	public static class Mathf
	{
		public static float Sin(float f)=>(float)System.Math.Sin(f);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string,string> m_Values=new Dictionary<string,string>();
		public static string GetString(string key)=>m_Values.GetValueOrDefault(key,"");
		public static void SetString(string key,string value){m_Values[key]=value;}
	}

	public static class Application
	{
		public static string loadedLevelName,m_Next;
		public static Dictionary<string,System.Action> m_Levels=new Dictionary<string,System.Action>();
		public static bool m_Quit;

		public static void LoadLevel(string name){m_Next=name;}
		public static void Quit(){m_Quit=true;}

		// Start runs once on each new component in play, then Update and OnGUI on the started ones.
		public static void Frame(float dt)
		{
			if(m_Next!=null){
				loadedLevelName=m_Next;
				m_Next=null;
				GameObject.m_All.Clear();
				m_Levels[loadedLevelName]();
			}
			Time.deltaTime=dt;
			Time.time+=dt;
			Run("Start");
			Run("Update");
			GUI.m_Drawn.Clear();
			Run("OnGUI");
			Input.m_Click=false;
			Input.inputString="";
		}

		static void Run(string method)
		{
			foreach(Component c in GameObject.m_All.SelectMany(g=>g.m_Components).ToList()){
				if(!c.gameObject.m_InPlay||c is Behaviour b&&!b.enabled||c.m_Started!=(method!="Start"))continue;
				c.m_Started=true;
				c.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.NonPublic)?.Invoke(c,null);
			}
		}
	}
}
