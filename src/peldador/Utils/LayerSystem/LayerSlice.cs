/*
 * Chooses which LayerSliceEffect on a slice's object plays in a transition, and passes Init,
 * per-frame updates and position setup on to it. With exactly two effects, the object is treated
 * as holding one movement and one fade. Otherwise, the effect GetComponent returns is used for
 * every transition.
 */
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    public class LayerSlice : MonoBehaviour
    {
        /// <summary>
        /// Slices with the lowest value play first when a layer is added and last when it is
        /// removed. LayerManager sets every slice to 1 after starting a removal.
        /// </summary>
        public int InsertionOrder = 1;


        private LayerSliceEffect mEffect;
        private LayerSliceEffect mFadeEffect;
        private LayerSliceEffect mMovementEffect;

        private LayerSliceEffect mEffectiveEffect;


        private void Awake()
        {
            // If the two effects are not one movement and one fade, one of the pair stays null,
            // Init picks no effect, and the slice reports done at once.
            if (GetComponents<LayerSliceEffect>().Length == 2)
            {
                mMovementEffect =  GetComponent<LayerSliceEffectMovement>();
                mFadeEffect = GetComponent<BaseLayerSliceEffectFade>();
            }
            else
            {
                mEffect = GetComponent<LayerSliceEffect>();
            }
        }


        public void Init(bool removing, bool unstacking)
        {
            if (mEffect != null)
            {
                mEffectiveEffect = mEffect;
                mEffect.Init(removing);
            }
            else if (mMovementEffect != null && mFadeEffect != null)
            {
                // Adding plays the movement and adding as unstacking plays the fade. Removing
                // plays the fade and removing as unstacking plays the movement.
                if (removing)
                {
                    if (unstacking)
                    {
                        mEffectiveEffect = mMovementEffect;
                        mMovementEffect.Init(removing);
                    }
                    else
                    {
                        mEffectiveEffect = mFadeEffect;
                        mFadeEffect.Init(removing);
                    }
                }
                else
                {
                    if (unstacking)
                    {
                        mEffectiveEffect = mFadeEffect;
                        mFadeEffect.Init(removing);
                    }
                    else
                    {
                        mEffectiveEffect = mMovementEffect;
                        mMovementEffect.Init(removing);
                    }
                }
            }
        }


        public bool UpdateSlice(float deltaTime)
        {
            // With no effect chosen, or before Init has run, there is nothing to play, so the
            // slice reports done.
            if (mEffectiveEffect == null)
                return true;

            return mEffectiveEffect.UpdateEffect(deltaTime);
        }


        public void OnLayerPositionSet()
        {
            if (mEffect != null)
            {
                mEffect.OnLayerPositionSet();
            }
            else if (mMovementEffect != null && mFadeEffect != null)
            {
                // Both effects of a pair get the position, whichever one plays next.
                mMovementEffect.OnLayerPositionSet();
                mFadeEffect.OnLayerPositionSet();
            }
        }
    }
}
