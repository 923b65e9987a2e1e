/*
 * Start copies balls into the shared static ballCount; increaseBonouseBall adds one.
 */
using UnityEngine;

public class touchControl : MonoBehaviour
{
	public static int ballCount;
	public int balls;
	public touchControl ()
	{
	}

	public virtual void Start()
	{
		ballCount = balls;
	}

	public virtual void increaseBonouseBall()
	{
		ballCount++;
	}
}
