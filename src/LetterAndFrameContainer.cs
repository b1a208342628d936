/*
 * Slides this object by one screen height, caching the height in Awake, and calls the stored
 * callback once when the animation ends, then clears it.
 */
using System;
using UnityEngine;
using peldador.Utils;
using peldador.Utils.Animations;

public class LetterAndFrameContainer : MonoBehaviour
{
    private bool mIsAnimating;
    private float mScreenHeight;

    private Action mOnArrive;

    private void Awake()
    {
        var parentCamera = gameObject.GetParentCamera();
        mScreenHeight = parentCamera.GetOrtographicDrawingSize().y;
    }

    public void Run(LetterAndFrameAnimations animation, Action onArrive)
    {
        mOnArrive = onArrive;
        mIsAnimating = true;

        GameobjectPositionIncrementAnimation slideAnimation = new GameobjectPositionIncrementAnimation(
            new float[] { 1.0f },
            new ValueType[] { new Vector3(0, animation == LetterAndFrameAnimations.FrameUp ? -mScreenHeight : mScreenHeight, 0) },
            Vector3.zero,
            false);

        slideAnimation.AnimationEnded += OnAnimationEnded;

        CodeAnimationManager.Instance.ActivateAnimation(slideAnimation, new GameObject[] { gameObject }, false);
    }

    private void OnAnimationEnded(object sender, AbstractCodeAnimation.AnimationEndedEventArgs e)
    {
        mIsAnimating = false;
        mOnArrive();
        mOnArrive = null;
    }
}
