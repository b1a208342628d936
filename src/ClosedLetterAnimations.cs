/// <summary>
/// The closed letter's Animator states, played by name.
/// </summary>
public enum ClosedLetterAnimations
{
	/// <summary>
	/// The letter opens.
	/// </summary>
	Opening,

	/// <summary>
	/// The letter closes.
	/// </summary>
	Closing
}
