/*
 * Animates a number on a text mesh from a start value to a goal over a set time. StartRunning sets
 * the target and shows the first value, Update interpolates each frame, and OnEnded fires once the
 * time is reached. The text is the value, optionally rounded, optionally placed into CustomFormat
 * with AdditionalData.
 */
using UnityEngine;

namespace peldador.Utils.Typing
{
    [DisallowMultipleComponent]
    public class MarqueeBehaviour : MonoBehaviour
    {
        public delegate void MarqueeHandler(MarqueeBehaviour marqueeBehaviour);

        public event MarqueeHandler OnEnded;

        [SerializeField]
        private bool _roundToInt = true;

        private bool _mIsRunning;
        private float _mCurrentGoal;
        private float _mCurrentValue;

        private ITextMesh mTextMesh;
        private float mInitialValue;

        private float mCurrentTime;
        private float mTime;

        public bool IsRunning
        {
            get
            {
                return _mIsRunning;
            }
        }

        public float CurrentGoal
        {
            get
            {
                return _mCurrentGoal;
            }
        }

        public float CurrentValue
        {
            get
            {
                return _mCurrentValue;
            }
        }

        public string CustomFormat
        {
            get;
            set;
        }

        public string AdditionalData
        {
            get;
            set;
        }

        public bool RoundToInt
        {
            get
            {
                return _roundToInt;
            }
            set
            {
                _roundToInt = value;
            }
        }

        private void Update()
        {
            if (_mIsRunning)
            {
                mCurrentTime += Time.deltaTime;
                // Mathf.Lerp clamps the fraction to 0..1, so the value stops exactly at the goal.
                // Going from 0 to 100 over 2 s, it shows 25 after 0.5 s.
                _mCurrentValue = Mathf.Lerp(mInitialValue, _mCurrentGoal, mCurrentTime / mTime);
                this.SetText(_mCurrentValue);
                // With a time of 0 the fraction becomes infinite, is clamped to 1, and the
                // animation ends on its first frame.
                if (mCurrentTime >= mTime)
                {
                    _mIsRunning = false;
                    if (OnEnded != null)
                    {
                        OnEnded(this);
                    }
                }
            }
        }

        private void SetText(float value)
        {
            string text = string.Empty;
            if (_roundToInt)
            {
                text = Mathf.RoundToInt(value).ToString();
            }
            else
            {
                text = value.ToString();
            }
            if (!string.IsNullOrEmpty(CustomFormat))
            {
                // {0} receives the number text and {1} receives AdditionalData, so "{0} pts" shows
                // "25 pts".
                text = string.Format(CustomFormat, text, AdditionalData);
            }
            mTextMesh.Text = text;
        }

        public void SetNewGoal(float goalValue)
        {
            _mCurrentGoal = goalValue;
            mCurrentTime = 0;
            // The animation restarts from the value now shown, with the same duration. It does not
            // set the running flag, so after OnEnded a new goal needs StartRunning.
            mInitialValue = _mCurrentValue;
        }

        public void StartRunning(ITextMesh textMesh, float initialValue, float goalValue, float time)
        {
            // mTextMesh is set here, and Update does nothing until this has run.
            _mIsRunning = true;
            mTextMesh = textMesh;
            mTime = time;
            mCurrentTime = 0;
            mInitialValue = initialValue;
            _mCurrentValue = initialValue;
            _mCurrentGoal = goalValue;
            this.SetText(initialValue);
        }
    }
}
