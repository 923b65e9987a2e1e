/*
 * Handles a target that is counted like a can. A Ball hit hides it, shrinks its box collider and
 * turns on its translateY so it sinks while spinning. When no camera renders it, it is scored if
 * the camera's z is above -1, then destroyed.
 */
using UnityEngine;

public class targetScript : MonoBehaviour
{
	public bool isCollided;
	public Rigidbody parentRigidBody;
	public translateY transScript;
	public Camera mainCamera;
	public targetScript ()
	{
	}

	public virtual void Update()
	{
		if ( isCollided )
		{
			transform.Rotate( 0, 0.5f, 0 );
		}
	}

	public virtual void OnCollisionEnter( Collision collision )
	{
		if ( collision.gameObject.name.Contains( "Ball" ) )
		{
			isCollided = true;
			GetComponent<Renderer>().enabled = false;
			GetComponent<BoxCollider>().size = new Vector3( 0.5f, 0.03f, 0.5f );
			transScript.enabled = true;
		}
	}

	public virtual void Start()
	{
		// Keeps the sinking from starting before a hit.
		transScript.enabled = false;
		gameController.totalCanCount++;
	}

	public virtual void OnBecameInvisible()
	{
		if ( Camera.main != null && Camera.main.transform.position.z > -1 )
		{
			gameController.killCanCount++;
		}
		Object.Destroy( gameObject );
	}
}
