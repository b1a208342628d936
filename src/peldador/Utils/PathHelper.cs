using System.IO;

namespace peldador.Utils
{
	/// <summary>
	/// Paths of files in the project's Assets folder.
	/// </summary>
	public static class PathHelper
	{
		/// <summary>
		/// The project path of an asset, e.g. ("PoolDatabaseScriptableObject", "asset", "Resources")
		/// gives "Assets/Resources/PoolDatabaseScriptableObject.asset".
		/// </summary>
		public static string CompletePathToAsset(string name, string extension, string folder)
		{
			return Path.Combine(Path.Combine("Assets", folder), name.WithExtension(extension)).ToResourcesFilePath();
		}
	}
}
