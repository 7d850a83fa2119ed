/*
 * Runs an optional callback after a delay, using a coroutine on the injected runner so the wait
 * does not block the caller.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Core
{
    public class Timer : IStartTimer
    {
        private ICoroutineRunner _coroutineRunner;
        public Timer(ICoroutineRunner coroutineRunner)
        {
            _coroutineRunner = coroutineRunner;
        }

        public void StartTimerWithAction(float seconds, Action action = null)
        {
            _coroutineRunner.StartCoroutine(TimerWithAction(seconds, action));
        }

        private IEnumerator TimerWithAction(float seconds, Action action = null)
        {
            // Unity's WaitForSeconds counts scaled game time, so a time scale of zero holds the
            // callback back.
            yield return new WaitForSeconds(seconds);
            action?.Invoke();
        }
    }
}
