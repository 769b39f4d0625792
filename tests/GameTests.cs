/*
 * Each test loads a scene with Host.Start, plays it with Host's click, type and wait commands, and
 * then checks the engine's objects, GUI lines, console output and PlayerPrefs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time.
public class GameTests
{
	static StringWriter m_Output=new StringWriter();

	static GameObject[] Enemies()=>GameObject.FindGameObjectsWithTag("Enemy");

	/// <summary>
	/// Returns what was printed since the last call and gives Console a fresh writer. The first
	/// call finds the never-attached writer empty and only starts the capture.
	/// </summary>
	static string Sounds()
	{
		string sounds=m_Output.ToString().Trim();
		System.Console.SetOut(m_Output=new StringWriter());
		return sounds;
	}

	[Fact]
	public void MenuButtons()
	{
		Host.Start("CrazyPig");
		Sounds();
		Host.Click(100,100);
		// The first click hits no button. The second lands on the exit button, which sets the quit
		// flag with no sound.
		Host.Click(400,300);
		Assert.True(Application.m_Quit);
		Assert.Equal("",Sounds());
		Host.Click(400,220);
		// The extra frame is needed because Frame applies the recorded LoadLevel only at the start
		// of the next frame.
		Host.Wait(0.02f);
		Assert.Equal("sound: click",Sounds());
		Assert.Equal("Level1",Application.loadedLevelName);
	}

	[Fact]
	public void MenuMessages()
	{
		Host.Start("CrazyPig");
		Host.Wait(3.1f);
		GameObject msg=GameObject.Find("Msg");
		Assert.InRange(msg.transform.position.x,-30,30);
		Assert.NotEqual(0,msg.transform.position.x);
		// In this Animation class, a clip of length 2 at speed 0.5 plays for 4 seconds.
		Assert.Equal(0.5f,msg.animation["Message"].speed);
		Assert.Contains(msg.transform.FindChild("Plane001").renderer.material.mainTexture,msg.GetComponent<MessageAnimation>().m_Tex);
		Host.Wait(3.9f);
		Assert.Contains(msg,GameObject.m_All);
		Host.Wait(0.2f);
		Assert.DoesNotContain(msg,GameObject.m_All);
	}

	[Fact]
	public void FirstClickStartsLevelAndEnemyDrops()
	{
		Host.Start("Level1");
		// Find skips objects not in play, so the cannon exists but stays inactive until the first
		// click.
		Assert.Null(GameObject.Find("Cannon"));
		Sounds();
		Host.Click(400,400);
		Assert.Equal("sound: click",Sounds());
		Assert.Null(GameObject.Find("GameMethod"));
		Assert.NotNull(GameObject.Find("Cannon"));
		Assert.NotNull(GameObject.Find("Score"));
		GameObject enemy=Enemies().Single();
		Rope rope=enemy.transform.FindChild("Line").GetComponent<Rope>();
		Host.Wait(1);
		Assert.InRange(enemy.GetComponent<BES_PlaneManager>().m_RateZ,rope.m_LimitZ-0.1f,rope.m_LimitZ+0.1f);
		Assert.NotEqual(1,enemy.transform.FindChild("Enemy").localScale.z);
		Assert.InRange(rope.m_ShowTime,10,14);
		Host.Wait(rope.m_ShowTime-0.4f);
		Assert.Contains(enemy,Enemies());
		Host.Wait(2);
		Assert.DoesNotContain(enemy,Enemies());
	}

	[Fact]
	public void ShootingScoresWithCombo()
	{
		Host.Start("Level1");
		Host.Click(400,400);
		Host.Wait(10.2f);
		foreach(string score in new[]{"0","10","25","20","35","55"}){
			GameObject enemy=Enemies()[0];
			// (790, 470) is a corner click meant to miss; the other rounds aim at the first
			// enemy's GUI point.
			Vector3 p=score=="0"||score=="20"?new Vector3(790,470,0):Host.ScreenPoint(enemy);
			Host.Click(p.x,p.y);
			Assert.Equal(score,GameObject.Find("Score").GetComponent<BES_UI_Number>().m_Text);
			Assert.Equal(p.x==790,Enemies().Contains(enemy));
		}
		Host.Wait(0.02f);
		Assert.Equal(3,GameObject.FindGameObjectsWithTag("Detonator").Length);
	}

	[Fact]
	public void WavesCloudsAndEnd()
	{
		PlayerPrefs.SetString("LAST","");
		Host.Start("Level1");
		Host.Click(400,400);
		Level level=GameObject.Find("Level").GetComponent<Level>();
		Material background=level.m_BG_Changer.renderer.material;
		Host.Wait(3.1f);
		GameObject cloud=GameObject.Find("Cloud");
		bool complete=false;
		for(int i=0;i<300&&Application.loadedLevelName=="Level1";i++){
			// The background is expected to switch texture from level 5 on, and the cannon to be
			// disabled at level 7.
			Assert.Equal(level.m_Level>=5?"background2":"background1",background.mainTexture.name);
			Assert.All(Enemies(),enemy=>Assert.InRange(enemy.transform.position.y,70,90));
			if(!level.m_Control.enabled){
				complete=true;
				Assert.Equal(7,level.m_Level);
				Assert.Empty(Enemies());
			}
			Host.Wait(1);
		}
		Assert.True(complete);
		Assert.True(cloud.m_Destroyed);
		Assert.Equal("Result",Application.loadedLevelName);
		Assert.Equal("0",PlayerPrefs.GetString("LAST"));
	}

	static string Saved(string key)=>string.Join(" ",Enumerable.Range(0,5).Select(i=>PlayerPrefs.GetString(key+i)));

	[Fact]
	public void HighScoresAndBackToMenu()
	{
		// Seeds a table of 50, 40, 30, 20 and 10 with names A to E, so a last score of 35 belongs
		// in third place, shown as an empty name with a caret.
		for(int i=0;i<5;i++){
			PlayerPrefs.SetString("SCORE"+i,(50-i*10).ToString());
			PlayerPrefs.SetString("NAME"+i,"ABCDE".Substring(i,1));
		}
		PlayerPrefs.SetString("LAST","35");
		Host.Start("Result");
		// Each label line begins with "label 250 100 200x30 ", whose y is always three digits, so
		// the text starts at character 21.
		Assert.Equal("A B _ C D",string.Join(" ",GUI.m_Drawn.Where(s=>s.StartsWith("label 250")).Select(s=>s.Substring(21))));
		Host.Type("Zed");
		Host.Wait(0.02f);
		Assert.Equal("A B Zed C D",Saved("NAME"));
		Assert.Equal("50 40 35 30 20",Saved("SCORE"));

		PlayerPrefs.SetString("SCORE4","0");
		// With LAST 0 and the lowest score also 0, the test expects no edit box and so no caret.
		PlayerPrefs.SetString("LAST","0");
		Host.Start("Result");
		Assert.DoesNotContain(GUI.m_Drawn,s=>s.EndsWith("_"));
		Sounds();
		Host.Click(400,350);
		Host.Wait(0.02f);
		Assert.Equal("sound: click",Sounds());
		Assert.Equal("CrazyPig",Application.loadedLevelName);
	}
}
