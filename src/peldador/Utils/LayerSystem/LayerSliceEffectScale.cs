/*
 * Plays a relative scale animation built from _timeAndScales on this object or on each of its
 * children, with the scale sequence reversed when removing. CustomInit rebuilds the animation and
 * resets targets to their stored scales on every run; CustomUpdate just advances it.
 */
using peldador.Utils.Animations;
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    public class LayerSliceEffectScale : LayerSliceEffect
    {
        [SerializeField]
        private TimeAndScale[] _timeAndScales;
        [SerializeField]
        private bool _scaleAll = true;

        private GameobjectRelativeScaleAnimation mAnimation;
        private Vector3[] mOriginalScales;

        protected override void CustomInit(bool removing)
        {
            float[] times = _timeAndScales.Select(timeAndScale => timeAndScale.Time).ToArray();
            // Scales are boxed as ValueType to fit the animation's constructor; only the scales,
            // not the times, are reversed for a removal.
            var scales = _timeAndScales.Select(timeAndScale => (System.ValueType)timeAndScale.Scale);
            System.ValueType[] scaleArray;
            if (removing)
            {
                scaleArray = scales.Reverse().ToArray();
            }
            else
            {
                scaleArray = scales.ToArray();
            }

            // Starts from the first scale of the sequence in use, so _timeAndScales needs at least
            // one entry or this throws.
            mAnimation = new GameobjectRelativeScaleAnimation(times, scaleArray, scaleArray[0], false);

            object[] gameObjects = null;

            if (_scaleAll)
            {
                gameObjects = transform.GetChildren().Select(lTransform => lTransform.gameObject).ToArray();
            }
            else
            {
                gameObjects = new GameObject[] { gameObject };
            }

            // Each run scales from the targets' own scales, taken on the first run, as a removal
            // leaves them scaled.
            if (mOriginalScales == null)
                mOriginalScales = gameObjects.Select(target => ((GameObject)target).transform.localScale).ToArray();
            // Relies on the target count not growing between runs, since mOriginalScales is
            // indexed by position.
            for (int i = 0; i < gameObjects.Length; i++)
                ((GameObject)gameObjects[i]).transform.localScale = mOriginalScales[i];
            mAnimation.ActivateAnimation(gameObjects);
        }

        protected override bool CustomUpdate(float deltaTime)
        {
            return mAnimation.Update(deltaTime);
        }
    }
}
