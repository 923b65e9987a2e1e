/*
 * Runs rounds of can groups. Start spawns the first group, then Updates polls every 0.8 seconds.
 * Can scripts raise the static totalCanCount and killCanCount. Once every counted can is scored,
 * the round's kills are added to lastRoundScore, both counters reset and the next group spawns.
 */
using UnityEngine;

public class gameController : MonoBehaviour
{
	public static int totalCanCount;
	public static int killCanCount;
	public GameObject[] canGroups;
	public int canGroupId;
	public TextMesh scoreText;
	public TextMesh currentText;
	public TextMesh bestText;
	private bool isCreated;
	public GameObject AdsObject;
	public int bestScore;
	public string levelName;
	public int lastRoundScore;
	public int lastScore;
	public gameController ()
	{
	}

	public virtual void Start()
	{
		isCreated = false;
		canGroupId = 0;
		totalCanCount = 0;
		killCanCount = 0;
		levelName = Application.loadedLevelName;
		// The best score is kept per scene name, and a missing key reads as 0.
		bestScore = PlayerPrefs.GetInt( "bestScoreOF" + levelName );
		bestText.text = "Best : " + bestScore;
		lastRoundScore += killCanCount;
		Instantiate( canGroups[canGroupId] );
		InvokeRepeating( "Updates", 0, 0.8f );
	}

	public virtual void Updates()
	{
		scoreText.text = string.Empty + ( killCanCount + lastRoundScore );
		// Saves the running score on every poll, not only when a round ends.
		PlayerPrefs.SetInt( "LevelCoins", killCanCount + lastRoundScore );
		PlayerPrefs.SetInt( "ExtraCoins", 0 );
		PlayerPrefs.SetString( "currentscene", Application.loadedLevelName );
		if ( lastScore != killCanCount + lastRoundScore )
		{
			lastScore = killCanCount + lastRoundScore;
		}
		currentText.text = "Coins earned : " + ( killCanCount + lastRoundScore );
		if ( killCanCount + lastRoundScore > bestScore )
		{
			bestText.text = "BestScore : " + ( killCanCount + lastRoundScore );
			PlayerPrefs.SetInt( "bestScoreOF" + levelName, killCanCount + lastRoundScore );
		}
		// The 2 second guard stops a match at 0 of 0 before the spawned cans have run their Start
		// and been counted.
		if ( killCanCount == totalCanCount && Time.timeSinceLevelLoad > 2 && touchControl.ballCount > 0 )
		{
			totalCanCount = 0;
			TotalCoins.staticInstance.AddCoins( killCanCount );
			lastRoundScore += killCanCount;
			killCanCount = 0;
			canGroupId++;
			Physics.gravity = new Vector3( 0, -9.86f, 0 );
			Instantiate( canGroups[canGroupId] );
			if ( !GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().Play();
			}
			SendMessage( "increaseBonouseBall" );
		}
		if ( canGroupId == canGroups.Length - 1 )
		{
			canGroupId = 5;
		}
		if ( Camera.main.transform.position.z < -1 && !isCreated )
		{
			AdsObject.SetActive( true );
			// isCreated keeps the ads object from being activated again.
			isCreated = true;
		}
	}
}
