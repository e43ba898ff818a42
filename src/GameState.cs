/// <summary>
/// The game's screens; their numbers name them in the ad config's popup lists.
/// </summary>
public enum GameState
{
	MENU,
	LEVEL_SELECTION,
	LEVEL_COMPLETE,
	LEVEL_FAIL
}
