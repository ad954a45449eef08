// Stand-in for the outside tournament service (M-Sports). It records the games started and the
// scores posted, and answers a posted score with whether another game may be played.
using System.Collections.Generic;
using UnityEngine;

public static class TournamentService
{
	public static readonly List<string> Calls = new List<string>();
	public static bool PlayAgainAllowed = true;

	public static void GameStarted() => Calls.Add("GameStarted");

	public static void PostScore(string receiver, int score)
	{
		Calls.Add("PostScore(" + score + ")");
		GameObject.Find(receiver)?.SendMessage("OnPlayAgainAnswer", PlayAgainAllowed ? "true" : "false");
	}
}
