/*
 * Grows and spins its object each frame, and destroys it once its scale passes 10.
 */
using UnityEngine;

public class increaseSize : MonoBehaviour
{
	public Transform trans;
	public float size;
	public increaseSize ()
	{
	}

	public virtual void Start()
	{
		trans = transform;
	}

	public virtual void Update()
	{
		trans.localScale = new Vector3( size, size, size );
		trans.Rotate( size, size, size );
		// Starting from 0, size passes 10 after 34 frames.
		size += 0.3f;
		if ( size > 10 )
		{
			Object.Destroy( gameObject );
		}
	}
}
