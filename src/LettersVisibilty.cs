/// <summary>
/// Which of the two letter views is shown.
/// </summary>
public enum LettersVisibilty
{
	/// <summary>
	/// The closed letter is shown.
	/// </summary>
	ClosedLetter,

	/// <summary>
	/// The opened letter is shown.
	/// </summary>
	OpenedLetter
}
