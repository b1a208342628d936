/*
 * Review method that fills the format's {0} placeholder with the game id and opens the resulting
 * URL with Application.OpenURL.
 */
using UnityEngine;

namespace peldador.Utils.Review
{
    public class WebsiteReviewMethod : IReviewMethod
    {
        private string mUrlFormat;
        private string mGameId;

        public WebsiteReviewMethod(string urlFormat, string gameId)
        {
            mUrlFormat = urlFormat;
            mGameId = gameId;
        }

        public void OpenIntent()
        {
            Application.OpenURL(string.Format(mUrlFormat, mGameId));
        }
    }
}
