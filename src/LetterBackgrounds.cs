/// <summary>
/// Letter background sprites, in sprite id order.
/// </summary>
public enum LetterBackgrounds
{
	/// <summary>
	/// The diplomacy background.
	/// </summary>
	Diplomacy,

	/// <summary>
	/// The family background.
	/// </summary>
	Family,

	/// <summary>
	/// The nobility background.
	/// </summary>
	Noble,

	/// <summary>
	/// The people background.
	/// </summary>
	People,

	/// <summary>
	/// The religion background.
	/// </summary>
	Church
}
