/*
 * Static holder of one IReviewMethod; SetReviewMethod must be called before OpenIntent, which
 * calls the stored method.
 */
namespace peldador.Utils.Review
{
    public static class ReviewManager
    {
        private static IReviewMethod sReviewMethod;

        public static void SetReviewMethod(IReviewMethod reviewMethod)
        {
            sReviewMethod = reviewMethod;
        }

        public static void OpenIntent()
        {
            sReviewMethod.OpenIntent();
        }
    }
}
