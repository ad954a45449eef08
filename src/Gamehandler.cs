using UnityEngine;

/// <summary>
/// Holds the loading screen manager that covers the game while a level reloads.
/// </summary>
public class Gamehandler : MonoBehaviour
{
	public static Gamehandler Instance;
	public GameSceneHandler _LoadingScreenManager;

	void Awake ()
	{
		Instance = this;
	}
}
