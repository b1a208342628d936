/// <summary>
/// The five factions that send letters; each one has an influence value.
/// </summary>
public enum Attributes
{
	/// <summary>
	/// Foreign affairs.
	/// </summary>
	Diplomacy,

	/// <summary>
	/// The royal family.
	/// </summary>
	Family,

	/// <summary>
	/// The nobles.
	/// </summary>
	Nobility,

	/// <summary>
	/// The common people.
	/// </summary>
	People,

	/// <summary>
	/// The church.
	/// </summary>
	Religion
}
