/*
 * Holds one serializable score entry that pairs a player name with a score.
 */
using UnityEngine;

[System.Serializable]
public class season_Scores
{
    public int score;
    public string playerName;

    public season_Scores(int Score, string PlayerName)
	{
        score = Score;
        playerName = PlayerName;
	}
}
