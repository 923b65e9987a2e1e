/*
 * Adds each can to gameController's static total when it starts, and scores and destroys it once
 * no camera renders it.
 */
using UnityEngine;

public class canScript : MonoBehaviour
{
	public canScript ()
	{
	}

	public virtual void Start()
	{
		gameController.totalCanCount++;
	}

	public virtual void OnCollisionEnter( Collision c )
	{
		if ( c.gameObject.name.Contains( "explosive" ) )
		{
			return;
		}
	}

	public virtual void OnBecameInvisible()
	{
		if ( Camera.main != null )
		{
			// Scores the can only while the main camera's z is above -1.
			if ( Camera.main.transform.position.z > -1 )
			{
				gameController.killCanCount++;
			}
		}
		else
		{
			Debug.Log( "camera is gone" );
		}
		Object.Destroy( gameObject );
	}
}
