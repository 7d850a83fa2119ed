using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер панели наград. Показывает время, оставшееся до следующей ежедневной награды
    /// </summary>
    public class RewardController : IUIController
    {
        /// <summary>
        /// Слой панели наград
        /// </summary>
        private RewardsPanelView _rewardsPanelView;
        /// <summary>
        /// Работает с корутиной с таймером обратного отсчета
        /// </summary>
        private readonly CoroutineManager _coroutineRunner;
        /// <summary>
        /// Текущая корутина
        /// </summary>
        private Coroutine _rewardCoroutine;
        /// <summary>
        /// Таймер, которые отслеживает оставшееся время до конца дня для получения ежедневной награды
        /// </summary>
        private TimeCounter _nextReward = new TimeCounter();
        /// <summary>
        /// Цель для таймера
        /// </summary>
        private DateTime _targetTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

        public RewardController(RewardsPanelView rewardsPanelView, CoroutineManager coroutineRunner)
        {
            _rewardsPanelView = rewardsPanelView;
            
            _coroutineRunner = coroutineRunner;

            // The counter may move the target on; its return value replaces the stored one.
            _targetTime = _nextReward.TryResetTime(_targetTime);
        }
        /// <summary>
        /// Останавливает предидущую корутину если она есть и запускает новую
        /// </summary>
        public void SetUp()
        {
            // Stops the old countdown so repeated SetUp calls don't run two timers on the same
            // text.
            if (_rewardCoroutine != null)
            {
                _coroutineRunner.StopCoroutine(_rewardCoroutine);
            }

            _rewardCoroutine = _coroutineRunner.StartCoroutine(CountTime());
        }

        private IEnumerator CountTime()
        {
            // Loops until stopped; updates once a second.
            while(true)
            {
                _rewardsPanelView.NextRewardTimeText.text = $"<b>Next reward:</b> {_nextReward.GetTime(_targetTime)}";
                yield return new WaitForSeconds(1);
            }
        }

        public void SetUpButtonDependencies(AButtonView openButtonView)
        {
            
        }
    }
}
