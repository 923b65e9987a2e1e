/*
 * Gives a can the explosion material, and each time something whose name contains Ball hits it,
 * spawns a force object and an explosion effect at the can's position and rotation.
 */
using UnityEngine;

public class explosiveCanScript : MonoBehaviour
{
	public Material explosionMaterial;
	public GameObject forceObject;
	public GameObject explosionEffect;
	public explosiveCanScript ()
	{
	}

	public virtual void Start()
	{
		GetComponent<Renderer>().material = explosionMaterial;
	}

	public virtual void OnCollisionEnter( Collision collision )
	{
		if ( collision.gameObject.name.Contains( "Ball" ) )
		{
			Object.Instantiate( forceObject, transform.position, transform.rotation );
			Object.Instantiate( explosionEffect, transform.position, transform.rotation );
		}
	}
}
