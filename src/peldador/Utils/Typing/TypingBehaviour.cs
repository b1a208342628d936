/*
 * Types text through a typing method, one interpreter fragment per scheduled call on
 * GameTimeScheduler. Pausing is forwarded to the scheduler, and FinishedTyping reports whether
 * typing ended by cancellation. TypingMethod and TextInterpreter must be set before Begin.
 */
using System;
using UnityEngine;
using peldador.Utils.Pause;

namespace peldador.Utils.Typing
{
    public class TypingBehaviour : PausableBehaviour
    {
        public event Action<bool> FinishedTyping;
        
        private ITypingMethod mTypingMethod;
        
        private Text.ITextInterpreter mTextInterpreter;
        
        private string mTextToType;
        
        private bool mIsTyping;
        
        public TypingBehaviour()
        {
            
        }
        
        public ITypingMethod TypingMethod
        {
            get
            {
                return mTypingMethod;
            }
            set
            {
                mTypingMethod = value;	
            }
        }
        
        public Text.ITextInterpreter TextInterpreter
        {
            get
            {
                return mTextInterpreter;
            }
            set
            {
                mTextInterpreter = value;
            }
        }
        
        public void Begin(string text, float delay)
        {
            // Calling Begin while typing is in progress does nothing, so the first text keeps
            // running.
            if (!mIsTyping)
            {
                mIsTyping = true;
                mTextToType = text;
                this.TextInterpreter.Begin(text);
                // Repeats until the interpreter has no fragment left, as a tag may be a fragment
                // of its own that the text size does not count.
                GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, this.TypeText, delay);
            }
        }
        
        protected override void OnPauseStateChanged ()
        {
            // Pauses or resumes only the scheduled TypeText calls of this behaviour.
            GameTimeScheduler.SetPause(this.TypeText, this.IsPaused);
        }
        
        public void End(bool cancel)
        {
            // Finishing without cancelling hands the whole text to TypeAllString at once. A cancel
            // leaves the text as typed so far.
            if (!cancel)
            {
                TypingMethod.TypeAllString(mTextToType);
            }	
            InvokeFinishedTyping(cancel);
            GameTimeScheduler.RemoveAll(this.TypeText);
        }
        
        private void TypeText()
        {
            string stringToType = this.TextInterpreter.GetNextFragmentToWrite();
            if (stringToType != null)
            {
                foreach (char c in stringToType)
                {
                    // A tag fragment from ColoredTextInterpreter arrives here as a single fragment
                    // together with its visible character.
                    this.TypingMethod.Type(c);
                }
            }
            else
            {
                // Null from the interpreter means the text is exhausted, so the scheduled calls
                // are removed and completion is reported as not cancelled.
                GameTimeScheduler.RemoveAll(this.TypeText);
                InvokeFinishedTyping(false);
            }	
        }
        
        private void InvokeFinishedTyping(bool canceled)
        {
            // The typing flag is cleared before the event is raised, so a handler may call Begin
            // again.
            mIsTyping = false;
            if (this.FinishedTyping != null)
            {
                this.FinishedTyping(canceled);
            }	
        }

        void OnDestroy()
        {
            // Removes any scheduled TypeText calls for this behaviour when it is destroyed.
            GameTimeScheduler.RemoveAll(this.TypeText);
        }

    }
}
