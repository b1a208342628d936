/// <summary>
/// The kingdom's indicators; the first one to reach 0, in this order, ends the game.
/// </summary>
public enum Indicators
{
	/// <summary>
	/// The people's love for the king.
	/// </summary>
	Popularity,

	/// <summary>
	/// The strength of the armies.
	/// </summary>
	Warpower,

	/// <summary>
	/// The treasury.
	/// </summary>
	Wealthy
}
