/// <summary>
/// Plain enumerations of turn owners, game modes, play types, screen events and the two RUS values.
/// </summary>
public enum TURN
{
	NONE,
	USERTURN,
	AITURN,
	USER1TURN,
	USER2TURN
}

public enum GAMEMODES
{
	STANDARD,
	_301,
	_501,
	_TimeAttack,
	_TicTacToe
}

public enum GAMEPLAYTYPES
{
	SinglePlayer,
	PassAndPlay
}

public enum GUIEVENTS
{
	ModeSelection,
	GamePlay,
	GameWon,
	GameLost,
	TimeUp,
	Reviev
}

public enum RUS
{
	Home,
	Restart
}
