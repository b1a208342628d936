/*
 * Base for a slice's animation. LayerManager, through LayerSlice, calls Init once per transition
 * and then UpdateEffect every frame until it returns true, while the subclass animates in
 * CustomInit and CustomUpdate. An add runs three phases: it waits _timeToBegin seconds, plays
 * until CustomUpdate reports done, then waits _timeToPassToNext seconds. A removal skips both
 * waits and ends when CustomUpdate does.
 */
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    [RequireComponent(typeof(LayerSlice))]
    public abstract class LayerSliceEffect : MonoBehaviour
    {
        enum EffectUpdatePhases
        {
            WaitingToBegin,
            Playing,
            WaitingToPassToNext
        }


        /// <summary>
        /// Delay before an add starts playing; removals ignore it.
        /// </summary>
        [SerializeField]
        private float _timeToBegin;

        /// <summary>
        /// Delay after an add finishes playing before the slice reports done, which holds back the
        /// next InsertionOrder group.
        /// </summary>
        [SerializeField]
        private float _timeToPassToNext;


        private float mCurrentTime;
        private EffectUpdatePhases mCurrentPhase;
        private bool mRemoving;

        /// <summary>
        /// World position taken in OnLayerPositionSet, for subclasses to animate from.
        /// </summary>
        protected Vector3 mOriginalPosition;
        private Vector3 mRestLocalPosition;
        

        protected abstract void CustomInit(bool removing);
        protected abstract bool CustomUpdate(float deltaTime);


        public void Init(bool removing)
        {
            mCurrentTime = 0;
            mRemoving = removing;

            if (removing)
                mCurrentPhase = EffectUpdatePhases.Playing;
            else
                mCurrentPhase = EffectUpdatePhases.WaitingToBegin;

            this.CustomInit(removing);
        }


        public bool UpdateEffect(float deltaTime)
        {
            if (mRemoving)
            {
                return this.CustomUpdate(deltaTime);
            }
            else
            {
                if (mCurrentPhase == EffectUpdatePhases.WaitingToBegin || mCurrentPhase == EffectUpdatePhases.WaitingToPassToNext)
                {
                    mCurrentTime += UnityEngine.Time.deltaTime;
                    // The frame that passes _timeToBegin only switches to Playing; CustomUpdate
                    // first runs on the next call. Example: _timeToBegin 0.5 with 0.2-second
                    // frames starts playing on the fourth call.
                    if (mCurrentTime >= (mCurrentPhase == EffectUpdatePhases.WaitingToBegin ? _timeToBegin : _timeToPassToNext))
                    {
                        if (mCurrentPhase == EffectUpdatePhases.WaitingToBegin)
                        {
                            mCurrentPhase = EffectUpdatePhases.Playing;
                        }
                        else if (mCurrentPhase == EffectUpdatePhases.WaitingToPassToNext)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                else if (mCurrentPhase == EffectUpdatePhases.Playing)
                {
                    bool finishEffect = this.CustomUpdate(deltaTime);
                    // The finishing frame still returns false, so even with _timeToPassToNext at
                    // 0, done is reported one call later.
                    if (finishEffect)
                    {
                        mCurrentPhase = EffectUpdatePhases.WaitingToPassToNext;
                        mCurrentTime = 0;
                    }

                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


        public void OnLayerPositionSet ()
        {
            // A slice that its removal moved away is put back where it rested, then the position
            // at setup is saved for subclasses to use as their base position.
            if (mRemoving)
                transform.localPosition = mRestLocalPosition;
            mOriginalPosition = transform.position;
            mRestLocalPosition = transform.localPosition;
        }
	}
}
