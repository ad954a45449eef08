/// <summary>
/// The loading screen manager ("LoadingScreenToMain"), and the state of the scene: M_Sports_Mode in
/// the tournament scene.
/// </summary>
public class GameSceneHandler : ScreenManager
{
	public enum eGameStates
	{
		Normal_Mode,
		M_Sports_Mode
	}

	public static GameSceneHandler Instance;
	public eGameStates _eGameStates;

	void Awake ()
	{
		Instance = this;
	}
}
