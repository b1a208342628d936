/// <summary>
/// The slides of the letter and frame container; showing the letter and going back to the hall
/// slide opposite ways, so the container comes back to where it started.
/// </summary>
public enum LetterAndFrameAnimations
{
	/// <summary>
	/// Slides up one screen to show the letter.
	/// </summary>
	ShowLetter,

	/// <summary>
	/// Slides down one screen.
	/// </summary>
	FrameUp,

	/// <summary>
	/// Slides down one screen, back to the hall.
	/// </summary>
	ShowHall = FrameUp
}
