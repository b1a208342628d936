using System.Collections;
using UnityEngine;

namespace peldador.Utils
{
	public static class Texture2DExtensions
	{
		/// <summary>
		/// Coroutine form: the texture is filled only after the download completes.
		/// </summary>
		public static IEnumerator LoadFromUrl(this Texture2D texture, string url)
		{
			// Start a download of the given URL
        	WWW downloadImageRequest = new WWW(url);
        
        	// wait until the image if downloaded
        	yield return downloadImageRequest;
			
        	downloadImageRequest.LoadImageIntoTexture(texture);
		}

		public static Texture2D LoadFromUrl(string url)
		{
			// The 1x1 size is a placeholder; LoadImageIntoTexture resizes the texture to the
			// image.
			Texture2D texture = new Texture2D(1, 1, TextureFormat.DXT1, false);
			// Runs the download to its end, so the texture is loaded when it is returned.
			IEnumerator loading = texture.LoadFromUrl(url);
			while (loading.MoveNext())
			{
			}
			return texture;
		}
	}
}
