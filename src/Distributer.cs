/*
 * Receives remote procedure calls and forwards each one unchanged to the MultiPlayerManager;
 * StopAll ignores its string argument.
 */
using UnityEngine;

public class Distributer : MonoBehaviour {
	MultiPlayerManager multiPlayerManager;
	// Use this for initialization
	void Start () {
		// Looked up once by scene object name, and every handler below depends on it having been
		// set.
		multiPlayerManager=GameObject.Find("MultiPlayerManager").GetComponent<MultiPlayerManager>();
	}
	
	[RPC]
	void SetScore(string userName , int score)
	{
		multiPlayerManager.Set_All_UserScores(userName,score);
	}

	[RPC]
	void StartLevel(string M_Words)
	{
		multiPlayerManager.M_Users_LevelStart(M_Words);
	}

	[RPC]
	void StopAll(string nothing)
	{
		multiPlayerManager.M_FisnihedLevel();

	}
	[RPC]
	void Register_UserName_Score_All(string userName)
	{
		multiPlayerManager.Register_AllUserNames(userName);
	}

}
