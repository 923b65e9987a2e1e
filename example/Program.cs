// The engine's part: loads a level as its scene would, and turns lines into frames and events.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Load runs once; input ends the loop when ReadLine gives null, and the loop step prints
		// every root's tree after each command and its status line.
		for ( Load(); Console.ReadLine() is string line; Engine.roots.ForEach( g => Print( g, "  " ) ) )
		{
			Do( line );
			Console.WriteLine( $"{Application.loadedLevelName} {Time.timeSinceLevelLoad:0.00} s, balls {touchControl.ballCount}, coins {PlayerPrefs.GetInt( "TotalCoins" )}" );
		}
	}

	public static void Load()
	{
		// Empties the scene list and resets level time, so everything made below starts the scene
		// at time 0.
		Application.LoadLevel( "Level1" );
		GameObject[] groups = new GameObject[ 7 ], effects = { new GameObject( "force" ), Add<increaseSize>( "explosion" ).gameObject };
		// Each group holds plain cans at x 0 and 1, an explosive can at 2, and a stand at 3 with
		// the target as its child.
		for ( int n = 0; n < groups.Length; n++ )
		{
			Transform group = ( groups[ n ] = new GameObject( "Group " + n ) ).transform;
			Add<canScript>( "can", group, 0 );
			Add<canScript>( "can", group, 1 );
			explosiveCanScript explosive = Add<explosiveCanScript>( "explosive can", group, 2, typeof( Renderer ) );
			( explosive.explosionMaterial, explosive.forceObject, explosive.explosionEffect ) = ( new Material(), effects[ 0 ], effects[ 1 ] );
			translateY stand = Add<translateY>( "stand", group, 3, typeof( Rigidbody ) );
			targetScript target = Add<targetScript>( "target", stand, 3, typeof( Renderer ), typeof( BoxCollider ) );
			( target.transScript, target.parentRigidBody ) = ( stand, stand.GetComponent<Rigidbody>() );
		}
		// The prefabs stay outside the scene.
		Engine.roots.Clear();
		Add<MouseLook>( "Main Camera", Add<MouseLook>( "Player" ), 0, typeof( Camera ) );
		gameController game = Add<gameController>( "GameController", null, 0, typeof( AudioSource ), typeof( TotalCoins ), typeof( touchControl ), typeof( DebugOnWEB ) );
		// Set before any frame, so touchControl.Start copies 3 into ballCount.
		game.GetComponent<touchControl>().balls = 3;
		game.GetComponent<ControllerGUIDebugHUDManagerWEB>().stringMainMenuToExit = "MainMenu";
		( game.canGroups, game.scoreText, game.currentText, game.bestText ) = ( groups, Add<TextMesh>( "Score" ), Add<TextMesh>( "Current" ), Add<TextMesh>( "Best" ) );
		game.AdsObject = new GameObject( "Ads" ) { active = false };
		Add<lightsON>( "Lights" ).lights = new[] { 1, 2, 3 }.Select( n => new GameObject( "light " + n ) { active = false } ).ToArray();
		Add<simpleRotate>( "Spinner" ).speed = 90;
	}

	static T Add<T>( string name, Component parent = null, float x = 0, params Type[] components ) where T : Component
	{
		// T goes last so the listed components, and any they require, exist before AddComponent
		// runs T's Awake.
		GameObject g = new GameObject( name, components.Append( typeof( T ) ).ToArray() );
		if ( parent != null ) g.transform.parent = parent.transform;
		g.transform.position.x = x;
		return g.GetComponent<T>();
	}

	public static void Do( string line )
	{
		// The added space lets Split give two parts for a bare command; "hit explosive can by can"
		// yields names "explosive can" and "can" after the trim.
		string[] words = ( line + " " ).Split( ' ', 2 ), names = words[ 1 ].Trim().Split( " by " );
		GameObject g = GameObject.Find( names[ 0 ] );
		bool isNumber = float.TryParse( names[ 0 ], out float number );
		switch ( words[ 0 ] )
		{
			case "wait" when isNumber:
				// 60 frames per second waited; stopping above 0.5 rounds the count, so 0.1 gives 6
				// frames and 0.45 gives 27 even if the float product is 26.9999.
				for ( float i = number * 60; i > 0.5f; i-- ) Engine.Frame();
				return;
			case "key":
				Engine.Frame( names[ 0 ] );
				return;
			case "hit" when g != null:
				GameObject other = new GameObject( names.Length > 1 ? names[ 1 ] : "Ball" );
				// Creation adds it to the scene roots; Leave takes it out again.
				other.Leave();
				g.SendMessage( "OnCollisionEnter", new Collision { gameObject = other } );
				break;
			case "out" when g != null:
				g.SendMessage( "OnBecameInvisible" );
				break;
			case "camera" when isNumber && Camera.main != null:
				Camera.main.transform.position.z = number;
				break;
			case "remove" when g != null:
				GameObject.Destroy( g );
				break;
			// Unknown commands, or a missing object or number, run no frame.
			default:
				Console.WriteLine( "cannot do: " + line );
				return;
		}
		// One frame after each acted command; it also carries out a Destroy queued for the current
		// time.
		Engine.Frame();
	}

	static void Print( GameObject g, string indent )
	{
		Transform t = g.transform;
		Console.WriteLine( $"{indent}{g.name} at {t.position} turned {t.rotation.eulerAngles} scale {t.localScale}{( g.active ? "" : " inactive" )}"
			+ string.Concat( g.components.OfType<Behaviour>().Where( b => !b.enabled ).Select( b => " off:" + b.GetType().Name ) ) + $" {g.GetComponent<TextMesh>()?.text}" );
		g.children.ForEach( c => Print( c, indent + "  " ) );
	}
}
