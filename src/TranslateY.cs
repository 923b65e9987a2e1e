/*
 * Moves its object 0.2 units down its local y each frame, starting half a second after Start, and
 * destroys it 2 seconds after it leaves view.
 */
using UnityEngine;

public class translateY : MonoBehaviour
{
	public Transform trans;
	public float startTime;
	public translateY ()
	{
	}

	public virtual void Start()
	{
		trans = transform;
		startTime = Time.timeSinceLevelLoad;
	}

	public virtual void Update()
	{
		if ( Time.timeSinceLevelLoad - startTime > 0.5f )
		{
			trans.Translate( 0, -0.2f, 0 );
		}
	}

	public virtual void OnBecameInvisible()
	{
		Object.Destroy( gameObject, 2 );
	}
}
