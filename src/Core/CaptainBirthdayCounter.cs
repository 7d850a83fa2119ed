/*
 * Shows a countdown in the captain panel's birthday text and refreshes it once a second from a
 * coroutine. SetUp takes the target time through TimeCounter.TryResetTime, stops any earlier
 * coroutine and starts a new one, so each instance runs at most one countdown.
 */
using System;
using System.Collections;
using Data;
using TMPro;
using UnityEngine;

namespace Core
{
    public class CaptainBirthdayCounter
    {
        private CaptainPanelView _captainPanelView;
        private readonly CoroutineManager _coroutineRunner;
        private Coroutine _coroutine;

        private TimeCounter _nextBirthday = new TimeCounter();
        
        /// <summary>
        /// Until SetUp runs, the target is the last second of the day on which the instance was
        /// created.
        /// </summary>
        private DateTime _targetTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

        public CaptainBirthdayCounter(CaptainPanelView captainPanelView, CoroutineManager coroutineRunner)
        {
            _captainPanelView = captainPanelView;
            _coroutineRunner = coroutineRunner;
        }

        public void SetUp(DateTime targetTime)
        {
            _targetTime = _nextBirthday.TryResetTime(targetTime);

            if (_coroutine != null)
            {
                _coroutineRunner.StopCoroutine(_coroutine);
            }

            _coroutine = _coroutineRunner.StartCoroutine(CountTime());
        }
        
        private IEnumerator CountTime()
        {
            while (true)
            {
                _captainPanelView.BirthdayText.text = _nextBirthday.GetTime(_targetTime);
                yield return new WaitForSeconds(1);
            }
        }
    }
}
