/// <summary>
/// Stamp sprites, in sprite id order; the King stamp seals the king's own letters.
/// </summary>
public enum Stamps
{
	/// <summary>
	/// The diplomacy stamp.
	/// </summary>
	Diplomacy,

	/// <summary>
	/// The family stamp.
	/// </summary>
	Family,

	/// <summary>
	/// The nobility stamp.
	/// </summary>
	Noble,

	/// <summary>
	/// The people stamp.
	/// </summary>
	People,

	/// <summary>
	/// The religion stamp.
	/// </summary>
	Church,

	/// <summary>
	/// The king's stamp.
	/// </summary>
	King
}
