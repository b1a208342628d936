/*
 * Schedules DoActionDelegate with GameTimeScheduler at Start after a random delay up to
 * _maximumDelayTime, and removes it on destroy.
 */
using System;
using UnityEngine;

namespace peldador.Utils
{
    public class RandomTimeActionMaker : MonoBehaviour
    {
        [SerializeField]
        private float _maximumDelayTime = 1;

        /// <summary>
        /// Must be set before Start runs, since Start schedules whatever this holds at that moment.
        /// </summary>
        public System.Action DoActionDelegate { set; get; }

        private void Start()
        {
            float delayTime = UnityEngine.Random.Range(0.0f, _maximumDelayTime);

            GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, DoActionDelegate, 1, delayTime);
        }

        private void OnDestroy()
        {
            GameTimeScheduler.RemoveAll(DoActionDelegate);
        }
    }
}
