/*
 * Death state. Enter shows the inventory button and turns off the direction view. Update keeps
 * scrolling the background for the current variant. Exit puts the player ship's animator back to
 * idle and hides the inventory button again.
 */
using Data;
using System;
using UnityEngine;

namespace Core
{
    public class GameDeathState : AState
    {
        private IAssetSwitcher _switcher;

        readonly IResourcesStorageProvider _resourcesStorageProvider;

        GameDataProvider _gameData;

        IMovingEntityAnimator _movingEntityAnimator;

        System.Enum[] _stateAssetsEnums =
        {
            PlayerGameplayButtonsVariants.INVENTORY
        };

        public GameDeathState(IAssetSwitcher switcher, IResourcesStorageProvider resourcesStorageProvider)
        {
            _switcher = switcher;
            _resourcesStorageProvider = resourcesStorageProvider;

            _gameData = new GameDataProvider(_resourcesStorageProvider.GetResourcesStorage.GameData);
        }

        public override void Enter()
        {
            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, true);
            _switcher.SwitchDirectionView(false);
        }

        public override void Update()
        {
            // Throws if the variant is not a key of BackgroundMovers; a null mover is skipped.
            _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[_gameData.GetBackgroundVariant]?.Move();
        }

        public override void Exit()
        {
            // A fresh animator wrapper is built on each Exit around the player ship prefab's
            // Animator, so no wrapper is held between entries.
            _movingEntityAnimator = new MovingEntityAnimator(new AssetProvider().GetAssetPrefab(ObjectVariants.PLAYER_SHIP, _resourcesStorageProvider).GetComponent<Animator>());
            _movingEntityAnimator.PlayIdle(true);

            _switcher.SwitchObjectsByConstants(_stateAssetsEnums, false);
        }
    }
}
