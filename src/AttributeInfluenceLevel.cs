/// <summary>
/// A faction's influence band, which picks the letters it sends.
/// </summary>
public enum AttributeInfluenceLevel
{
	/// <summary>
	/// Influence up to 0.33.
	/// </summary>
	Low,

	/// <summary>
	/// Influence above 0.33 and up to 0.66.
	/// </summary>
	Medium,

	/// <summary>
	/// Influence above 0.66.
	/// </summary>
	High
}
