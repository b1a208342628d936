using UnityEngine;

namespace peldador.Utils
{
	/// <summary>
	/// Opening other applications.
	/// </summary>
	public static class ApplicationExtensions
	{
		/// <summary>
		/// Opens the app URL on Android, where the app of the given package takes it, and the web URL
		/// on any other platform.
		/// </summary>
		public static void MakeExternalIntent(string appPackage, string appUrl, string webUrl)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL(appUrl);
			}
			else
			{
				Application.OpenURL(webUrl);
			}
		}
	}
}
