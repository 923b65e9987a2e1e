/*
 * Adds coins to the stored TotalCoins preference; each Awake makes this instance the static one.
 */
using UnityEngine;

public class TotalCoins : MonoBehaviour
{
	public static TotalCoins staticInstance;
	public TotalCoins ()
	{
	}

	public virtual void Awake()
	{
		staticInstance = this;
	}

	public virtual void AddCoins( int coins )
	{
		PlayerPrefs.SetInt( "TotalCoins", PlayerPrefs.GetInt( "TotalCoins" ) + coins );
	}
}
