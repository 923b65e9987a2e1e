/*
 * Drives the game through Program.Do command lines, as the console would, and checks objects found
 * by name, preferences and console output. The constructor routes the console into a private log
 * so tests can search what was printed, then loads the level and waits 0.1 s (six frames) so
 * active scripts have run Start. Calling Load again restarts the level while saved preferences
 * keep their values.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
	readonly System.IO.StringWriter log = new();

	public GameTests()
	{
		Console.SetOut( log );
		Load();
	}

	static void Load()
	{
		Program.Load();
		Program.Do( "wait 0.1" );
	}

	static void Run( params string[] lines ) => Array.ForEach( lines, Program.Do );

	static Transform Find( string name ) => GameObject.Find( name )?.transform;

	[Fact]
	public void CanCounts()
	{
		Run( "out can", "camera -2", "out can", "wait 0.8" );
		Assert.Equal( "1", Find( "Score" ).GetComponent<TextMesh>().text );
		Assert.Null( Find( "can" ) );
		Load();
		Run( "remove Main Camera", "out can" );
		Assert.Contains( "camera is gone", log.ToString() );
	}

	[Fact]
	public void ExplosiveCan()
	{
		Transform can = Find( "explosive can" );
		Assert.NotNull( can.GetComponent<Renderer>().material );
		Run( "hit explosive can by can" );
		Assert.Null( Find( "force" ) );
		Run( "hit explosive can", "wait 0.5" );
		Assert.Equal( can.position, Find( "force" ).position );
		Assert.True( Find( "explosion" ).localScale.x > 8 );
		Run( "wait 0.05" );
		Assert.Null( Find( "explosion" ) );
	}

	[Fact]
	public void Target()
	{
		Transform target = Find( "target" ), stand = Find( "stand" );
		Run( "hit target", "wait 0.45" );
		Assert.False( target.GetComponent<Renderer>().enabled );
		Assert.Equal( new Vector3( 0.5f, 0.03f, 0.5f ), target.GetComponent<BoxCollider>().size );
		Assert.True( target.rotation.eulerAngles.y > 0 && stand.position.y == 0 );
		Run( "wait 0.1", "out target", "out stand", "wait 1.9" );
		Assert.True( stand.position.y < 0 && gameController.killCanCount == 1 && Find( "stand" ) != null );
		Run( "wait 0.2" );
		Assert.Null( Find( "stand" ) );
	}

	[Fact]
	public void GroupCleared()
	{
		int coins = PlayerPrefs.GetInt( "TotalCoins" );
		Run( "out can", "out can", "out target", "wait 1.7" );
		Assert.Null( Find( "Group 1" ) );
		Run( "wait 0.6" );
		// 4 is the 3 balls set in Load plus one.
		Assert.True( Find( "Group 1" ) != null && touchControl.ballCount == 4 && log.ToString().Contains( "sound plays" ) );
		Assert.Equal( coins + 3, PlayerPrefs.GetInt( "TotalCoins" ) );
	}

	[Fact]
	public void BestScore()
	{
		// Preferences persist in the file across runs, so the best score is reset before the level
		// is built.
		PlayerPrefs.SetInt( "bestScoreOFLevel1", 0 );
		Load();
		Run( "out can", "wait 0.8" );
		// Reloading is expected to show the score of 1 reached in the round before.
		Load();
		Assert.Equal( "Best : 1", Find( "Best" ).GetComponent<TextMesh>().text );
	}

	[Fact]
	public void Advert()
	{
		GameObject ads = GameObject.Find( "Ads" );
		Run( "camera -2", "wait 0.8" );
		Assert.True( ads.active );
		ads.SetActive( false );
		Run( "wait 0.8" );
		Assert.False( ads.active );
	}

	[Fact]
	public void LightsAndSpinner()
	{
		GameObject[] lights = Find( "Lights" ).GetComponent<lightsON>().lights;
		Run( "wait 0.75" );
		Assert.True( lights[ 0 ].active && !lights[ 1 ].active );
		Run( "wait 0.1" );
		Assert.True( lights[ 1 ].active && !lights[ 2 ].active );
		Run( "wait 0.2" );
		Assert.True( lights[ 2 ].active );
		// 69 frames have passed since load (6, 45, 6, 12), which is 1.15 s, and 90 times 1.15
		// gives the expected 103.5.
		Assert.Equal( 103.5, Find( "Spinner" ).rotation.eulerAngles.z, 0.1 );
	}

	[Fact]
	public void DebugKeys()
	{
		Behaviour person = Find( "Player" ).GetComponent<MouseLook>(), camera = Find( "Main Camera" ).GetComponent<MouseLook>();
		Run( "key x" );
		Assert.False( person.enabled || camera.enabled );
		Run( "key m" );
		Assert.True( person.enabled && camera.enabled );
		Run( "key p", "wait 1" );
		// Load's 0.1 s plus three frames of 1/60 s for keys x, m and p; the frame that reads p
		// still advances time, and the 1 s wait after it adds none.
		Assert.Equal( 0.15f, Time.timeSinceLevelLoad, 0.01f );
		Run( "key p", "wait 1", "key escape" );
		Assert.Equal( "MainMenu", Application.loadedLevelName );
		Assert.Equal( 1, Time.timeScale );
	}
}
