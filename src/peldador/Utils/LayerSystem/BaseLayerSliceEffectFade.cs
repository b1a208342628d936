/*
 * Provides the fade that a slice can play as one of its layer effects, inside the Init and
 * UpdateEffect cycle of LayerSliceEffect. A subclass only supplies the color containers. Each Init
 * builds start and end colors for the run from the colors saved on the first Init and applies the
 * start colors at once. Each update then moves every container part of the way between the two
 * until the set time has passed.
 */
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    /// <summary>
    /// Fades every color container's alpha between 0 and the value it had on the first run, over
    /// _time seconds.
    /// </summary>
    public abstract class BaseLayerSliceEffectFade : LayerSliceEffect
    {
        /// <summary>
        /// Duration in seconds. Zero or less ends the fade on the first update, before any division
        /// by it.
        /// </summary>
        [SerializeField]
        private float _time;

        /// <summary>
        /// Reset on every Init, so each run starts at its start colors.
        /// </summary>
        private float mElapsedTime;
        private IColorContainer[] mColorContainers;

        private Color[] mInitialColors;
        private Color[] mFinalColors;

        /// <summary>
        /// Filled on the first Init only. Later runs reuse these, so a container faded to alpha 0
        /// still has its full alpha to come back to.
        /// </summary>
        private Color[] mOriginalInitialColors;
        private Color[] mOriginalFinalColors;

        /// <summary>
        /// Called on every Init. Its entries are paired by index with the colors saved on the first
        /// Init, so the count and order of containers need to stay the same.
        /// </summary>
        protected abstract IColorContainer[] GetColorContainers();


        protected override void CustomInit(bool removing)
        {
            // The colors of the first run are taken once as the target, so a container faded out
            // to alpha 0 fades back in to its own colors.
            mColorContainers = GetColorContainers();

            mInitialColors = new Color[mColorContainers.Length];
            mFinalColors = new Color[mColorContainers.Length];
            if (mOriginalInitialColors == null)
            {
                mOriginalInitialColors = new Color[mColorContainers.Length];
                mOriginalFinalColors = new Color[mColorContainers.Length];

                for (int i = 0; i < mColorContainers.Length; i++)
                {
                    mOriginalInitialColors[i] = new Color(mColorContainers[i].Color.r, mColorContainers[i].Color.g, mColorContainers[i].Color.b, mColorContainers[i].Color.a);
                    mOriginalFinalColors[i] = new Color(mColorContainers[i].Color.r, mColorContainers[i].Color.g, mColorContainers[i].Color.b, mColorContainers[i].Color.a);
                }
            }

            mElapsedTime = 0;

            // Removing gives start alpha equal to the saved alpha and end alpha 0, which fades
            // out. Adding gives start alpha 0 and end alpha equal to the saved alpha, which fades
            // in. RGB always comes from the saved colors.
            float preFactor = removing ? 1f : 0f;
            for (int i = 0; i < mColorContainers.Length; i++)
            {
                mInitialColors[i] = new Color(mOriginalInitialColors[i].r, mOriginalInitialColors[i].g, mOriginalInitialColors[i].b, mOriginalInitialColors[i].a * preFactor);
                mFinalColors[i] = new Color(mOriginalFinalColors[i].r, mOriginalFinalColors[i].g, mOriginalFinalColors[i].b, mOriginalFinalColors[i].a * (1f - preFactor));
            }

            // Applying the start colors now keeps a fading-in slice hidden through its start delay
            // in LayerSliceEffect.
            SetColors(0);
        }


        protected override bool CustomUpdate(float deltaTime)
        {
            mElapsedTime += deltaTime;

            if (mElapsedTime >= _time)
            {
                SetColors(1f);
                return true;
            }
            else
            {
                // Example: with _time 0.5 and frames of 0.2, the factor goes 0.4, then 0.8, and on
                // the third frame (0.6 elapsed) the end colors are set and done is reported.
                float normalizedElapsedTime = mElapsedTime / _time;
                SetColors(normalizedElapsedTime);
                return false;
            }
        }


        private void SetColors(float normalizedElapsedTime)
        {
            for (int i = 0; i < mColorContainers.Length; i++)
            {
                mColorContainers[i].Color = Color.Lerp(mInitialColors[i], mFinalColors[i], normalizedElapsedTime);
            }
        }
	}
}
