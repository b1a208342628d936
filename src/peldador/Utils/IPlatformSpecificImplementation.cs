namespace peldador.Utils
{
	/// <summary>
	/// Marks a type as one platform's implementation of a feature.
	/// </summary>
	public interface IPlatformSpecificImplementation
	{
	}
}
