/*
 * Animates an envelope opening or closing and shows the stamp for the letter's attribute, or the
 * King stamp when no attribute is given. Call Prepare before Open or Close so the flap starts at
 * the right height. The animator stays disabled except while a clip plays. The public OnOpened and
 * OnClosed end a clip: each runs and clears its stored callback and disables the animator.
 */
using UnityEngine;
using System;

public class ClosedLetter : MonoBehaviour
{
	[SerializeField] private Transform _topPartTransform;
	
	[SerializeField] private tk2dBaseSprite _stamp;

	private Animator mAnimator;
	private Action mOnOpenedAction;
	private Action mOnClosedAction;
	private float mFinalY;
	private float mInitialY;

	private void Awake()
	{
		mAnimator = GetComponent<Animator>();
		mAnimator.enabled = false;
		mInitialY = _topPartTransform.localPosition.y;
	}

	private void PlayAnimation(ClosedLetterAnimations animation)
	{
		mAnimator.enabled = true;
		mAnimator.Play(animation.ToString());
	}
	
	public void OnOpened()
	{
		mOnOpenedAction();
		mOnOpenedAction = null;
		mAnimator.enabled = false;
		// Stores the opened height of the flap so a later Prepare for Closing starts from it.
		// Before any opening this value is 0.
		mFinalY = _topPartTransform.localPosition.y;
	}
	
	public void OnClosed()
	{
		mOnClosedAction();
		mOnClosedAction = null;
		mAnimator.enabled = false;
	}
	
	public void Prepare(ClosedLetterAnimations animationToPlay, Attributes? attribute = null)
	{
		_topPartTransform.localPosition = new Vector3(_topPartTransform.localPosition.x, animationToPlay == ClosedLetterAnimations.Opening ? mInitialY : mFinalY, _topPartTransform.localPosition.z);

		Stamps wStamp = default(Stamps);
		if(attribute.HasValue)
		{
			wStamp = attribute.Value.GetStamp ();
		}
		else
		{
			wStamp = Stamps.King;
		}

		_stamp.spriteId = (int) wStamp;
	}

	public void Open(Action onOpenedAction)
	{
		Sound.PlayLetterOpening();
		mOnOpenedAction = onOpenedAction;
		PlayAnimation (ClosedLetterAnimations.Opening);
	}

	public void Close(Action onClosedAction)
	{
		mOnClosedAction = onClosedAction;
		PlayAnimation (ClosedLetterAnimations.Closing);
	}
}
