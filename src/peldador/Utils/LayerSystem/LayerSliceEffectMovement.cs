/*
 * Slides a layer across one camera drawing width or height into its original position, or away
 * from it when removing, over _timeToExecute seconds. CustomInit sizes the travel from the
 * parent's camera, sets start, end and an overshoot point by MovementType, and places the object
 * at the start. CustomUpdate then lerps it frame by frame and returns true once it rests at the
 * end. With Firula set, the slide first runs to the overshoot point, then a short second phase
 * settles it on the end. CustomInit must run before CustomUpdate, as it resets all timing state.
 */
using peldador.Utils.Animations;
using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    public class LayerSliceEffectMovement : LayerSliceEffect
    {
        public enum MovementTypes
        {
            ToRight,
            ToLeft,
            ToUp,
            ToDown
        }

        /// <summary>
        /// Frames to skip between position updates; at 0 the skip branch in CustomUpdate is never
        /// taken, so each frame moves the object.
        /// </summary>
        private const int SKIP_FRAME_COUNT = 0;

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
        private int mSkippedFrames;

        private void Awake()
        {
            // Taken once, before the first run, as every run may clear Firula.
            mOriginalFirulaValue = Firula;
        }

        protected override void CustomInit(bool removing)
        {
            Camera camera = transform.parent.camera;
            Vector3 cameraOrthographicDrawingSize = camera.GetOrtographicDrawingSize();
            mWidth = cameraOrthographicDrawingSize.x;
            mWidthIncVector = new Vector3(1, 0, 0) * mWidth;
            mHeight = cameraOrthographicDrawingSize.y;
            mHeightIncVector = new Vector3(0, 1, 0) * mHeight;

            mShakeTime = _timeToExecute * _shakeTimeModifier;

            // Restored on each run, since the previous run cleared it either after its overshoot
            // or for a removal.
            Firula = mOriginalFirulaValue;

            mElapsedTime = 0;
            mTargetTime = _timeToExecute;

            mFinalPosition = mOriginalPosition;
            switch (MovementType)
            {
                case MovementTypes.ToLeft:
                    mInitialPosition = mOriginalPosition + mWidthIncVector;
                    float moveSizeFirula = Mathf.Abs(mFinalPosition.x - mInitialPosition.x) * _sharePositionModifier;
                    mFirulaPosition = new Vector3(mFinalPosition.x - moveSizeFirula, mFinalPosition.y, mFinalPosition.z);

                    break;
                // ToRight starts one width left of the original position and overshoots to its
                // right; the other cases mirror this on their own axis.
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

            // A removal runs the same path backwards, from the original position to the offset
            // one, with no overshoot.
            if (removing)
            {
                Vector3 aux = mInitialPosition;
                mInitialPosition = mFinalPosition;
                mFinalPosition = aux;

                Firula = false;
            }

            SetPosition(0);
        }

        protected override bool CustomUpdate(float deltaTime)
        {
            mElapsedTime += deltaTime;

            if (mElapsedTime >= mTargetTime)
            {
                // Ending the overshoot phase doesn't move the object this frame; the settle phase
                // then runs from the overshoot point to the end over mShakeTime, its timer
                // restarted at zero.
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
                var normalizedElapsedTime = mElapsedTime / mTargetTime;

                if (mSkippedFrames < SKIP_FRAME_COUNT)
                {
                    mSkippedFrames++;
                }
                else
                {
                    SetPosition(normalizedElapsedTime);
                    mSkippedFrames = 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Lerps from mInitialPosition toward the overshoot point while Firula holds, else toward
        /// the end; 0 gives the start, 1 the target.
        /// </summary>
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
