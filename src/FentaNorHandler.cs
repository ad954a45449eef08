using UnityEngine;

/// <summary>
/// The game's side of the tournament service: it tells the service when a game starts and what it
/// scored; the service's answer on whether another game may be played sets _PlayAgainLoad and
/// reaches the time-up screen, which hides its play button meanwhile.
/// </summary>
public class FentaNorHandler : MonoBehaviour
{
	public static FentaNorHandler Instance;
	public bool _PlayAgainLoad;

	void Awake ()
	{
		Instance = this;
	}

	public void fentaNorGameStarted ()
	{
		TournamentService.GameStarted ();
	}

	public void fentaNorPostScore (int score)
	{
		if (TimeUpFentanorScreenManager.Instance != null)
			TimeUpFentanorScreenManager.Instance.DisableButton ();
		TournamentService.PostScore (name, score);
	}

	public void OnPlayAgainAnswer (string allowed)
	{
		_PlayAgainLoad = allowed == "true";
		if (TimeUpFentanorScreenManager.Instance != null)
			TimeUpFentanorScreenManager.Instance.EnableButtton ();
	}
}
