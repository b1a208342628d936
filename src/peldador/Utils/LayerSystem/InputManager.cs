/*
 * Turns the three mouse buttons into touch events, using the button number as the finger ID, and
 * passes each event and each Escape press to registered receivers. Receivers are kept in a list
 * sorted from highest to lowest priority. Dispatch walks the list from the front and stops at the
 * first receiver that handles the input, or at one marked InputShallNotPass. While IsInputBlocked
 * is set, which LayerManager does during layer transitions, only receivers registered with
 * listenOnEffects are called. Update is meant to be called once per frame, since it reads Unity's
 * per-frame button states.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace peldador.Utils.LayerSystem
{
	public class InputManager
	{
        // Types

        private class ReceivablePriorityPair
        {
            public IInputReceivable Receivable;
            public int Priority;
            /// <summary>
            /// When set, the walk ends at this receiver whether or not it handles the input.
            /// </summary>
            public bool InputShallNotPass;

            /// <summary>
            /// Fixed at registration. It lets the receiver get input while IsInputBlocked is set.
            /// </summary>
            private bool _mListenOnEffects;
            public bool ListenOnEffects { get { return _mListenOnEffects; } }

            public ReceivablePriorityPair(IInputReceivable receivable, int priority, bool inputShallNotPass, bool listenOnEffects)
            {
                this.Receivable = receivable;
                this.Priority = priority;
                this.InputShallNotPass = inputShallNotPass;
                _mListenOnEffects = listenOnEffects;
            }
        }


        /// <summary>
        /// One input event for one button, built each frame. It is also stored as the last known
        /// position of a held button.
        /// </summary>
        private class GaiaTouch
        {
            private TouchPhases _mTouchPhase;
            public TouchPhases TouchPhase { get { return _mTouchPhase; } }

            private int _mFingerID;
            public int FingerID { get { return _mFingerID; } }

            private Vector3 _mTouchPos;
            public Vector3 TouchPos { get { return _mTouchPos; } }

            public GaiaTouch(TouchPhases touchPhase, int fingerID, Vector3 touchPos)
            {
                _mTouchPhase = touchPhase;
                _mFingerID = fingerID;
                _mTouchPos = touchPos;
            }
        }


        public enum TouchPhases
        {
            None,
            Began,
            Moved,
            Ended
        }

        // ------------------

        private Dictionary<int, GaiaTouch> mTouchesByFingerId = new Dictionary<int, GaiaTouch>();
        /// <summary>
        /// Sorted by descending Priority, so index 0 is the first to receive input.
        /// </summary>
        private List<ReceivablePriorityPair> mReceivablesList = new List<ReceivablePriorityPair>();
        /// <summary>
        /// Set by LayerManager while any layer transition runs; TestInputOnPair reads it.
        /// </summary>
        public bool IsInputBlocked;

        // --------------------

        public void RegisterInputReceivableOnTop(IInputReceivable receivable, bool inputShallNotPass, bool listenOnEffects = false)
        {
            // Index 0 holds the highest priority, so the new receiver goes one above it, and an
            // empty list starts at 0. Example: a head priority of 3 gives the new receiver 4.
            int priority = mReceivablesList.Count > 0 ? mReceivablesList[0].Priority + 1 : 0;
            RegisterInputReceivable(receivable, inputShallNotPass, priority, listenOnEffects);
        }


        public void RegisterInputReceivable(IInputReceivable receivable, bool inputShallNotPass, int priority, bool listenOnEffects)
        {
            // The new entry goes before the first entry whose priority is not higher, so among
            // equal priorities the newest comes first. Example: adding 3 to [5, 3, 1] puts it at
            // index 1, ahead of the old 3.
            int index = 0;
            foreach (ReceivablePriorityPair pair in mReceivablesList)
            {
                if (priority < pair.Priority)
                    index++;
                else
                    break;
            }

            mReceivablesList.Insert(index, new ReceivablePriorityPair(receivable, priority, inputShallNotPass, listenOnEffects));
        }


        public void UnregisterInputReceivable(IInputReceivable receivable)
        {
            // Matching uses Equals on the receivable alone; priority and flags play no part.
            mReceivablesList.RepeatUntil(
                (receivablePair) =>
                {
                    // NOTE:
                    // - just to keep iteration over entire list no matter what.
                    // - dummy logic

                    return;
                },
                (receivablePair) =>
                {
                    if (receivablePair.Receivable.Equals(receivable))
                    {
                        mReceivablesList.Remove(receivablePair);
                        return true;
                    }

                    return false;
                });
        }


        public void Update(float ellapsed)
        {
            List<GaiaTouch> eventsToFire = new List<GaiaTouch>();

            // GetMouseButton is also true on the frame a button goes down, so Began is tested
            // first and the held case is reached only on later frames.
            if (Input.GetMouseButtonDown(0))
            {
                ProcessTouchPhase(0, Input.mousePosition, TouchPhases.Began, eventsToFire);
            }
            else if (Input.GetMouseButton(0))
            {
                ProcessTouchPhase(0, Input.mousePosition, TouchPhases.Moved, eventsToFire);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                ProcessTouchPhase(0, Input.mousePosition, TouchPhases.Ended, eventsToFire);
            }


            if (Input.GetMouseButtonDown(1))
            {
                ProcessTouchPhase(1, Input.mousePosition, TouchPhases.Began, eventsToFire);
            }
            else if (Input.GetMouseButton(1))
            {
                ProcessTouchPhase(1, Input.mousePosition, TouchPhases.Moved, eventsToFire);
            }
            else if (Input.GetMouseButtonUp(1))
            {
                ProcessTouchPhase(1, Input.mousePosition, TouchPhases.Ended, eventsToFire);
            }


            if (Input.GetMouseButtonDown(2))
            {
                ProcessTouchPhase(2, Input.mousePosition, TouchPhases.Began, eventsToFire);
            }
            else if (Input.GetMouseButton(2))
            {
                ProcessTouchPhase(2, Input.mousePosition, TouchPhases.Moved, eventsToFire);
            }
            else if (Input.GetMouseButtonUp(2))
            {
                ProcessTouchPhase(2, Input.mousePosition, TouchPhases.Ended, eventsToFire);
            }


            // All events are gathered first. Each one is then dispatched separately, in button
            // order 0, 1, 2, with its own walk down the list.
            eventsToFire.ForEach(
                (gaiaTouch) =>
                {
                    Func<ReceivablePriorityPair, bool> testMethod = (receivablePriorityPair) =>
                    {
                        return receivablePriorityPair.Receivable.OnTouch(gaiaTouch.TouchPos, gaiaTouch.TouchPhase, gaiaTouch.FingerID);
                    };

                    TestInputOnPairs(testMethod);
                }
            );

            // Escape goes through the same walk as the touches, after them in the frame.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Func<ReceivablePriorityPair, bool> testMethod = (receivablePriorityPair) =>
                {
                    return receivablePriorityPair.Receivable.OnEscapeKeyDown();
                };

                TestInputOnPairs(testMethod);
            }
        }


        /// <summary>
        /// Example with [A, B marked InputShallNotPass, C]: if A returns false, B is called and the
        /// walk stops, so C never sees the input. If A returns true, B is never reached.
        /// </summary>
        private void TestInputOnPairs(Func<ReceivablePriorityPair, bool> testMethod)
        {
            for (int i = 0; i < mReceivablesList.Count; i++)
            {
                ReceivablePriorityPair receivablePriorityPair = mReceivablesList[i];

                // The result is ignored here. This receiver ends the walk even when it is blocked
                // and not called.
                if (receivablePriorityPair.InputShallNotPass)
                {
                    TestInputOnPair(receivablePriorityPair, testMethod);
                    break;
                }
                else
                {
                    if (TestInputOnPair(receivablePriorityPair, testMethod))
                        break;
                }
            }
        }


        private bool TestInputOnPair(ReceivablePriorityPair receivablePriorityPair, Func<ReceivablePriorityPair, bool> testMethod)
        {
            // A blocked receiver counts as not handling the input, so the walk moves on to the
            // next one unless the pair is marked InputShallNotPass.
            if (!IsInputBlocked || receivablePriorityPair.ListenOnEffects)
            {
                return testMethod(receivablePriorityPair);
            }

            return false;
        }


        /// <summary>
        /// mTouchesByFingerId keeps the last reported touch for each button, so that Moved events
        /// can be filtered.
        /// </summary>
        private void ProcessTouchPhase(int fingerId, Vector3 mousePosition, TouchPhases newTouchPhase, List<GaiaTouch> listOfEventsToFire)
        {
            GaiaTouch newTouch = new GaiaTouch(newTouchPhase, fingerId, mousePosition);

            switch (newTouchPhase)
            {
                case TouchPhases.Began:
                    listOfEventsToFire.Add(newTouch);
                    mTouchesByFingerId[fingerId] = newTouch;
                    break;

                case TouchPhases.Moved:
                    {
                        // hack to fix webGL not holding position and regarding any variation as movement
                        bool hasMoved = true;
                        // A held button with no saved touch counts as moved and is saved. This
                        // happens, for example, when the button went down on a frame when Update
                        // was not called.
                        if (mTouchesByFingerId.ContainsKey(fingerId))
                        {
                            Vector3 savedPos = mTouchesByFingerId[fingerId].TouchPos;
                            // Only x and y are compared, so a change in z alone fires nothing.
                            hasMoved = savedPos.x != mousePosition.x || savedPos.y != mousePosition.y;
                        }

                        if (hasMoved)
                        {
                            listOfEventsToFire.Add(newTouch);
                            mTouchesByFingerId[fingerId] = newTouch;
                        }
                    }
                    break;

                case TouchPhases.Ended:
                    listOfEventsToFire.Add(newTouch);
                    // Forgetting the finger lets the next press start with no saved position.
                    mTouchesByFingerId.Remove(fingerId);
                    break;
            }
        }
	}
}
