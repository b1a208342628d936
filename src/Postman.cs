/*
 * Moves the postman sprite from a starting transform to an ending one while its run clip plays,
 * then plays its deliver clip. When that clip completes, it calls the callback given to Run once.
 * Prepare puts it back at the start, so callers reset it before each Run.
 */
using peldador.Utils;
using peldador.Utils.Animations;
using System;
using UnityEngine;

/// <summary>
/// The Class Postman.
/// </summary>
public class Postman : MonoBehaviour
{
    [SerializeField]
    private Transform _startingPosition;

    [SerializeField]
    private Transform _endingPosition;

    private tk2dSpriteAnimator mAnimator;

    private Action mOnDeliverAction;

    #region Mono

    private void Awake ()
    {
        this.mAnimator = GetComponent<tk2dSpriteAnimator>();
        // The handler is assigned rather than added, so it replaces any earlier completion handler
        // on this animator.
        this.mAnimator.AnimationCompleted = this.OnAnimationCompleted;
    }

    #endregion Mono

    /// <summary>
    /// Prepare this instance to the next run.
    /// </summary>
    public void Prepare ()
    {
        // Only x and y come from the start marker; the sprite keeps its own z.
        transform.position = new Vector3(this._startingPosition.transform.position.x, this._startingPosition.transform.position.y, transform.position.z);
    }

    /// <summary>
    /// Runs the postman.
    /// </summary>
    public void Run (Action onDeliverAction)
    {
        Sound.PlayMailArrivedVoice ();
        this.mOnDeliverAction = onDeliverAction;

        // Run
        GameobjectPositionAnimation runAnimation = new GameobjectPositionAnimation (new float[] { 2f }, new ValueType[] { new Vector3(this._endingPosition.transform.position.x, this._endingPosition.transform.position.y, transform.position.z) }, new Vector3(this._startingPosition.transform.position.x, this._startingPosition.transform.position.y, transform.position.z));
        runAnimation.AnimationEnded += this.OnRunAnimationEnded;
        this.mAnimator.Play(PostmanAnimations.Run.ToString());
        // The run clip plays while the position animation moves the object. The deliver clip
        // starts only when that movement ends.
        CodeAnimationManager.Instance.ActivateAnimation(runAnimation, new GameObject[] { gameObject }, false);
    }

    #region Events

    private void OnRunAnimationEnded (object sender, peldador.Utils.AbstractCodeAnimation.AnimationEndedEventArgs e)
    {
        this.mAnimator.Play(PostmanAnimations.Deliver.ToString());
    }

    private void OnAnimationCompleted (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        // Completions of other clips are ignored. The callback is cleared after the call so it
        // fires once per Run.
        if (clip.name.Equals(PostmanAnimations.Deliver.ToString()))
        {
            this.mOnDeliverAction();
            this.mOnDeliverAction = null;
        }
    }

    #endregion Events
}
