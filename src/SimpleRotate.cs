/*
 * Spins its object about its local z axis at speed degrees per second, whatever the frame rate.
 */
using UnityEngine;

public class simpleRotate : MonoBehaviour
{
	public float speed;
	public Transform trans;
	public simpleRotate ()
	{
	}

	public virtual void Start()
	{
		trans = transform;
	}

	public virtual void Update()
	{
		trans.Rotate( 0, 0, speed * Time.deltaTime );
	}
}
