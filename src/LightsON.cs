/*
 * Switches on the first three entries of lights, one at a time, at 0.8, 0.9 and 1.1 seconds after
 * start.
 */
using UnityEngine;

public class lightsON : MonoBehaviour
{
	public GameObject[] lights;
	public lightsON ()
	{
	}

	public virtual void Start()
	{
		Invoke( "light1", 0.8f );
		Invoke( "light2", 0.9f );
		Invoke( "light3", 1.1f );
	}

	public virtual void light1()
	{
		lights[ 0 ].active = true;
	}

	public virtual void light2()
	{
		lights[ 1 ].active = true;
	}

	public virtual void light3()
	{
		lights[ 2 ].active = true;
	}
}
