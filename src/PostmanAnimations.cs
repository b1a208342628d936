/// <summary>
/// The postman's sprite animation clips, played by name.
/// </summary>
public enum PostmanAnimations
{
	/// <summary>
	/// The postman runs to the letter.
	/// </summary>
	Run,

	/// <summary>
	/// The postman delivers the letter.
	/// </summary>
	Deliver
}
