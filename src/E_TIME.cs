/// <summary>
/// Indexes of timed game phases; E_MAX, 6, equals the number of entries before it.
/// </summary>
enum E_TIME
{
	E_BLACKSCENE = 0,
	E_BLACKSCENEEND = 1,
	E_PLAYROUND = 2,
	E_HEROALPHA = 3,
	E_GAMEHERO = 4,
	E_CAMERASHAKE = 5,
	E_MAX = 6,
}
