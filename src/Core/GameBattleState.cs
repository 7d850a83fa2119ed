/*
 * Battle state. Enter makes the enemy clickable, shows the battle UI set, the enemy object and the
 * "enemyButtons" root. Update scrolls the background mover for the current background variant each
 * frame. Exit hides that UI again. It removes the enemy either at once or after a 5-unit delay,
 * and the delayed removal is skipped if the state machine has come back to this state by then.
 */
using Data;
using Models;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class GameBattleState : AState
    {
        private IAssetSwitcher _switcher;

        readonly IResourcesStorageProvider _resourcesStorageProvider;
        readonly StateMachine _owner;
        readonly Dictionary<string, Transform> _root;

        IProvideGameData _gameData;
        IStartTimer _startTimer;

        InteractionViewSwitcher _interactionViewSwitcher;

        /// <summary>
        /// Shown on Enter and hidden on Exit as one set. The array is typed System.Enum so that
        /// values from several enum types can go to SwitchObjectsByConstants together.
        /// </summary>
        System.Enum[] _stateAssetsEnum =
        {
            UIPanelVariants.Enemy_HUD,

            CommandButtonVariants.BATTLE_COMMAND,

            EnemyRequestButtonVariants.VOLLEY_SHOT,

            PlayerRequestButtonVariants.FLEE,
            PlayerRequestButtonVariants.REPAIR,

            PlayerGameplayButtonsVariants.INVENTORY,

            EnemyGameplayButtonsVariants.ENEMY_STATS
        };

        public GameBattleState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider, ICoroutineRunner coroutineRunner, StateMachine owner, Dictionary<string, Transform> root)
        {
            _switcher = switcher;

            _resourcesStorageProvider = resourcesStorageProvider;
            _owner = owner;
            _root = root;

            _startTimer = new Timer(coroutineRunner);

            _gameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        public override void Enter()
        {
            // A new switcher is built on every entry. SwitchEnemyInteraction fires the click
            // handlers already on the enemy's clickable component.
            _interactionViewSwitcher = new InteractionViewSwitcher(_resourcesStorageProvider);
            _interactionViewSwitcher.SwitchEnemyInteraction(true);

            _switcher.SwitchObjectsByConstants(_stateAssetsEnum, true);
            _switcher.Switch(ObjectVariants.ENEMY, true);

            // The roots dictionary must contain "enemyButtons"; a missing key makes the indexer
            // throw.
            _root["enemyButtons"].gameObject.SetActive(true);
        }

        public override void Update()
        {
            // The indexer throws if the variant has no mover; a null mover is skipped by ?.
            _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[_gameData.GetBackgroundVariant]?.Move();
        }

        public override void Exit()
        {
            _interactionViewSwitcher.SwitchEnemyInteraction(false);

            _switcher.SwitchObjectsByConstants(_stateAssetsEnum, false);

            _root["enemyButtons"].gameObject.SetActive(false);

            // Frame-rate check: at 60 fps, unscaledDeltaTime ≈ 0.0167 gives 60 > 1, so removal
            // waits. At 0.6 s per frame it gives (int)1.67 = 1, so the enemy is hidden
            // immediately.
            if ((int)(1 / Time.unscaledDeltaTime) > 1)
            {
                _startTimer.StartTimerWithAction(5, () =>
                {
                    // If battle was re-entered during the delay, the enemy stays visible instead
                    // of vanishing under the new entry.
                    if (_owner.GetState() != this)
                    {
                        _switcher.Switch(ObjectVariants.ENEMY, false);
                    }
                });
            }
            else
            {
                _switcher.Switch(ObjectVariants.ENEMY, false);
            }
        }
    }
}
