// A plain stand-in for the Unity engine: what src/ calls, and the engine's side, the scene and its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	/// <summary>
	/// Only a GameObject can be destroyed here, and it just leaves the scene list; Unity also
	/// accepts a component and removes it.
	/// </summary>
	public static void Destroy( Object obj, float seconds = 0 ) => Engine.later.Add( ( Time.timeSinceLevelLoad + seconds, 0, null, ( (GameObject)obj ).Leave ) );

	public static Object Instantiate( Object original )
	{
		var copies = new Dictionary<Object, Object>();
		GameObject copy = Copy( (GameObject)original, copies );
		foreach ( Component c in copies.Values.OfType<Component>() )
		{
			foreach ( FieldInfo f in c.GetType().GetFields() ) if ( f.GetValue( c ) is Object o && copies.ContainsKey( o ) ) f.SetValue( c, copies[ o ] );
			// Awake runs here even for inactive copies, unlike Unity, which calls Awake only on
			// active objects.
			Engine.Call( c, "Awake" );
		}
		return copy;
	}

	public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
	{
		Transform t = ( (GameObject)Instantiate( original ) ).transform;
		( t.position, t.rotation ) = ( position, rotation );
		return t.gameObject;
	}

	static GameObject Copy( GameObject g, Dictionary<Object, Object> copies )
	{
		GameObject copy = new GameObject( g.name ) { active = g.active };
		copies[ g ] = copy;
		copy.components = g.components.Select( c => (Component)( copies[ c ] = (Object)c.MemberwiseClone() ) ).ToList();
		copy.components.ForEach( c => c.gameObject = copy );
		foreach ( GameObject child in g.children ) Copy( child, copies ).transform.parent = copy.transform;
		return copy;
	}
}

public class GameObject : Object
{
	public bool active = true;
	internal GameObject up;
	internal List<GameObject> children = new();
	internal List<Component> components = new();

	public GameObject( string name, params Type[] components )
	{
		this.name = name;
		this.components.Add( new Transform { gameObject = this } );
		Engine.roots.Add( this );
		foreach ( Type type in components ) AddComponent( type );
	}

	public Transform transform => (Transform)components[ 0 ];
	internal bool inScene => up?.inScene ?? Engine.roots.Contains( this );
	internal void Leave() => ( up?.children ?? Engine.roots ).Remove( this );
	/// <summary>
	/// Inactive objects are found too, unlike Unity's Find, which returns only active ones.
	/// </summary>
	public static GameObject Find( string name ) => Engine.All().FirstOrDefault( g => g.name == name );
	/// <summary>
	/// Only sets the flag; Unity also calls OnEnable or OnDisable.
	/// </summary>
	public void SetActive( bool value ) => active = value;
	public Component GetComponent( Type type ) => components.FirstOrDefault( type.IsInstanceOfType );
	public T GetComponent<T>() where T : Component => (T)GetComponent( typeof( T ) );

	public Component AddComponent( Type type )
	{
		// Required types are added even when already present; Unity adds them only if missing.
		foreach ( RequireComponent r in type.GetCustomAttributes<RequireComponent>() ) AddComponent( r.type );
		Component c = (Component)Activator.CreateInstance( type );
		c.gameObject = this;
		components.Add( c );
		Engine.Call( c, "Awake" );
		return c;
	}

	public void SendMessage( string methodName, params object[] args )
	{
		// A message no script handles is silently dropped; Unity's default options log an error.
		foreach ( MonoBehaviour script in components.OfType<MonoBehaviour>().ToList() ) Engine.Call( script, methodName, args );
	}
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;
	public Component GetComponent( Type type ) => gameObject.GetComponent( type );
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	internal bool started;

	public void Invoke( string methodName, float time ) => InvokeRepeating( methodName, time, 0 );
	public void InvokeRepeating( string methodName, float time, float repeatRate ) => Engine.later.Add( ( Time.timeSinceLevelLoad + time, repeatRate, this, () => Engine.Call( this, methodName ) ) );
	public void SendMessage( string methodName ) => gameObject.SendMessage( methodName );
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 localScale = new( 1, 1, 1 );

	public Transform parent
	{
		get => gameObject.up?.transform;
		set
		{
			// A null parent throws here, where Unity unparents; and unlike Unity, moving a parent
			// never moves its children's positions.
			gameObject.Leave();
			( gameObject.up = value.gameObject ).children.Add( gameObject );
		}
	}

	public void Rotate( float x, float y, float z ) => rotation.eulerAngles += new Vector3( x, y, z );
	public void Translate( float x, float y, float z ) => position += new Vector3( x, y, z );
}

public struct Vector3( float x, float y, float z )
{
	public float x = x, y = y, z = z;

	public static Vector3 operator +( Vector3 a, Vector3 b ) => new( a.x + b.x, a.y + b.y, a.z + b.z );
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion { public Vector3 eulerAngles; }

/// <summary>
/// Any camera counts, unlike Unity, which takes the first enabled camera tagged MainCamera.
/// </summary>
public class Camera : Component { public static Camera main => Engine.All().SelectMany( g => g.components ).OfType<Camera>().FirstOrDefault(); }

public class Collision { public GameObject gameObject; }
public class Rigidbody : Component { }
public class Renderer : Behaviour { public Material material; }
public class Material : Object { }
public class Collider : Component { }
public class BoxCollider : Collider { public Vector3 size = new( 1, 1, 1 ); }
public class TextMesh : Component { public string text; }

// With no clip, a sound is over as it starts.
public class AudioSource : Component
{
	public bool isPlaying;
	public void Play() => Debug.Log( "sound plays" );
}

public class RequireComponent( Type type ) : Attribute { public Type type = type; }

public enum KeyCode { Escape }

public static class Input
{
	internal static string[] keys;

	public static bool GetKeyDown( string name ) => keys.Contains( name );
	public static bool GetKeyDown( KeyCode key ) => GetKeyDown( key.ToString().ToLower() );
}

public static class Time { public static float deltaTime, timeScale = 1, timeSinceLevelLoad; }

public static class Physics { public static Vector3 gravity; }

public static class Debug { public static void Log( object message ) => Console.WriteLine( message ); }

public static class Application
{
	public static string loadedLevelName;

	public static void LoadLevel( string name )
	{
		Engine.roots.Clear();
		Time.timeSinceLevelLoad = 0;
		loadedLevelName = name;
	}
}

public static class PlayerPrefs
{
	static Dictionary<string, string> prefs = File.Exists( "PlayerPrefs.txt" ) ? File.ReadLines( "PlayerPrefs.txt" ).Select( l => l.Split( '\t' ) ).ToDictionary( p => p[ 0 ], p => p[ 1 ] ) : new();

	public static int GetInt( string key ) => int.Parse( prefs.GetValueOrDefault( key, "0" ) );
	public static void SetInt( string key, int value ) => SetString( key, value.ToString() );

	public static void SetString( string key, string value )
	{
		prefs[ key ] = value;
		File.WriteAllLines( "PlayerPrefs.txt", prefs.Select( p => p.Key + "\t" + p.Value ) );
	}
}

public static class Engine
{
	public static List<GameObject> roots = new();
	internal static List<(float at, float rate, MonoBehaviour script, Action action)> later = new();

	// Children first, so that a child's Start can switch off its parent's scripts.
	public static IEnumerable<GameObject> All( List<GameObject> objects = null ) => ( objects ?? roots ).SelectMany( g => All( g.children ).Append( g ) );

	// By name; an exception is logged.
	public static void Call( object script, string method, params object[] args )
	{
		try { script.GetType().GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( script, args ); }
		catch ( TargetInvocationException e ) { Debug.Log( e.InnerException.Message ); }
	}

	public static void Frame( params string[] keys )
	{
		Input.keys = keys;
		Time.timeSinceLevelLoad += Time.deltaTime = Time.timeScale / 60;
		foreach ( MonoBehaviour script in All().SelectMany( g => g.components.OfType<MonoBehaviour>() ).ToList() )
		{
			if ( !script.enabled || !script.gameObject.active ) continue;
			if ( !script.started ) Call( script, "Start" );
			script.started = true;
			Call( script, "Update" );
		}
		foreach ( var l in later.Where( l => l.at <= Time.timeSinceLevelLoad ).ToList() )
		{
			later.Remove( l );
			if ( l.script?.gameObject.inScene == false ) continue;
			l.action();
			if ( l.rate > 0 ) later.Add( l with { at = l.at + l.rate } );
		}
	}
}
