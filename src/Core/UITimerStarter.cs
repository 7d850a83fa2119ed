/*
 * Drives a UI fill image from the interval in server requests. StartTimer stops any running fill
 * coroutine and starts a new one. When a request sends -1, the last interval is kept. FillTimer
 * raises the fill one step per wait and never ends by itself; only the next StartTimer call stops
 * it.
 */
using System.Collections;
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class UITimerStarter : IStartUITimer
    {
        IProvideTimerData _provideTimer;
        ICoroutineRunner _coroutineRunner;
        ICoroutineStopper _coroutineStopper;

        Coroutine _timerCoroutine;

        int _interval;

        public UITimerStarter(IProvideTimerData provideTimerData, CoroutineManager coroutineManager)
        {
            _provideTimer = provideTimerData;
            _coroutineRunner = coroutineManager;
            _coroutineStopper = coroutineManager;
        }

        public void StartTimer(RequestModel requestModel)
        {
            if (requestModel != null && requestModel.data != null)
            {
                RequestDataModel dataModel = requestModel.data;

                // Stopping the old coroutine first keeps two loops from writing the same fill at
                // once.
                if (_timerCoroutine != null)
                {
                    _coroutineStopper.StopCoroutine(_timerCoroutine);
                }

                // Before any interval arrives, _interval is 0, so a first request with -1 starts
                // the fill with 0.
                if (dataModel.interval != -1)
                    _interval = dataModel.interval;
                _timerCoroutine = _coroutineRunner.StartCoroutine(FillTimer(_interval));
            }
        }

        IEnumerator FillTimer(float interval)
        {
            // Example with interval 60: the step is 1 s and the divisor is 59.7. The fill goes
            // 1/59.7 ≈ 0.017, then 2/59.7, and so on, passing 1 at the 60th write, about a minute
            // in.
            float seconds = interval / 60f;
            interval -= 0.3f;

            float timer = seconds;
            _provideTimer.TimerFill.fillAmount = timer / interval;
            while (true)
            {
                _provideTimer.TimerFill.fillAmount = timer / interval;
                timer += seconds;
                yield return new WaitForSeconds(seconds);
            }
        }
    }
}
