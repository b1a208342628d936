/*
 * Slides this object by its own width or height into its original position, or away from it when
 * removing, over _timeToExecute seconds. CustomInit measures the object with GetSize, sets start,
 * end and an overshoot point for MovementType, and places it at the start. CustomUpdate lerps it
 * every frame and returns true once it rests at the end. With Firula set the slide first reaches
 * the overshoot point, then a phase of _timeToExecute * _shakeTimeModifier seconds brings it back
 * to the end.
 */
using peldador.Utils.Animations;
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    public class LayerSliceEffectRealMovement : LayerSliceEffect
    {
        public enum MovementTypes
        {
            ToRight,
            ToLeft,
            ToUp,
            ToDown
        }

        public MovementTypes MovementType;
        public bool Firula;
        [SerializeField]
        private float _timeToExecute = 0.75F;
        [SerializeField]
        private float _sharePositionModifier = 0.05F;
        [SerializeField]
        private float _shakeTimeModifier = 0.15F;
        private float mShakeTime;

        private bool mOriginalFirulaValue;
        private float mElapsedTime;
        private float mWidth;
        private float mHeight;
        private float mTargetTime;
        private Vector3 mInitialPosition;
        private Vector3 mFinalPosition;
        private Vector3 mFirulaPosition;
        private Vector3 mWidthIncVector;
        private Vector3 mHeightIncVector;

        private void Awake()
        {
            // Taken once, before the first run, as every run may clear Firula.
            mOriginalFirulaValue = Firula;
        }

        protected override void CustomInit(bool removing)
        {
            Vector3 size = gameObject.GetSize(true, false);
            mWidth = size.x;
            mWidthIncVector = new Vector3(1, 0, 0) * mWidth;
            mHeight = size.y;
            mHeightIncVector = new Vector3(0, 1, 0) * mHeight;

            mShakeTime = _timeToExecute * _shakeTimeModifier;

            // Reset from the value taken in Awake, as a finished or removing run leaves it false.
            Firula = mOriginalFirulaValue;

            mElapsedTime = 0;
            mTargetTime = _timeToExecute;

            mFinalPosition = mOriginalPosition;
            switch (MovementType) 
            {
                // ToLeft starts one width right of the original position and overshoots past it to
                // the left; each case starts on the side opposite its direction.
                case MovementTypes.ToLeft:
                    mInitialPosition = mOriginalPosition + mWidthIncVector;
                    float moveSizeFirula = Mathf.Abs(mFinalPosition.x - mInitialPosition.x) * _sharePositionModifier;
                    mFirulaPosition = new Vector3(mFinalPosition.x - moveSizeFirula, mFinalPosition.y, mFinalPosition.z);
                    
                    break;
                case MovementTypes.ToRight:
                    mInitialPosition = mOriginalPosition - mWidthIncVector;
                    moveSizeFirula = Mathf.Abs(mFinalPosition.x - mInitialPosition.x) * _sharePositionModifier;
                    mFirulaPosition = new Vector3(mFinalPosition.x + moveSizeFirula, mFinalPosition.y, mFinalPosition.z);
                    
                    break;
                case MovementTypes.ToUp:
                    mInitialPosition = mOriginalPosition - mHeightIncVector;
                    moveSizeFirula = Mathf.Abs(mFinalPosition.y - mInitialPosition.y) * _sharePositionModifier;
                    mFirulaPosition = new Vector3(mFinalPosition.x, mFinalPosition.y + moveSizeFirula, mFinalPosition.z);
                    
                    break;
                case MovementTypes.ToDown:
                    mInitialPosition = mOriginalPosition + mHeightIncVector;
                    moveSizeFirula = Mathf.Abs(mFinalPosition.y - mInitialPosition.y) * _sharePositionModifier;
                    mFirulaPosition = new Vector3(mFinalPosition.x, mFinalPosition.y - moveSizeFirula, mFinalPosition.z);
                    
                    break;
            }

            // Swapping start and end makes a removal leave the original position for the offset
            // one; Firula is cleared so no overshoot point is used.
            if (removing)
            {
                Vector3 aux = mInitialPosition;
                mInitialPosition = mFinalPosition;
                mFinalPosition = aux;

                Firula = false;
            }

            // Position 0 of the lerp is the start point, which for a removal is the original
            // position.
            SetPosition(0);
        }

        protected override bool CustomUpdate(float deltaTime)
        {
            mElapsedTime += deltaTime;

            if (mElapsedTime >= mTargetTime)
            {
                // At the end of the overshoot phase the object isn't moved this frame; the next
                // phase runs from the overshoot point to the end, its timer restarted at zero.
                if (Firula)
                {
                    Firula = false;
                    mElapsedTime = 0;
                    mTargetTime = mShakeTime;
                    mInitialPosition = mFirulaPosition;
                    return false;
                }

                SetPosition(1);
                return true;
            }
            else
            {
                // E.g. 0.3 s into a 0.75 s phase gives 0.4 of the way.
                var normalizedElapsedTime = mElapsedTime / mTargetTime;

                SetPosition(normalizedElapsedTime);
            }

            return false;
        }

        private void SetPosition(float normalizedElapsedTime)
        {
            if (Firula)
            {
                transform.position = Vector3.Lerp(mInitialPosition, mFirulaPosition, normalizedElapsedTime);
            }
            else
            {
                transform.position = Vector3.Lerp(mInitialPosition, mFinalPosition, normalizedElapsedTime);
            }
        }
    }
}
