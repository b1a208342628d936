/*
 * Platform-specific implementation whose OpenIntent starts a review action.
 */
using peldador.Utils.Review;

namespace peldador.Utils.Review
{
    public interface IReviewMethod : IPlatformSpecificImplementation
    {
        void OpenIntent();
    }
}
