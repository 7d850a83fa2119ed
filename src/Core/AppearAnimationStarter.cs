/*
 * Starts the player ship's and the dock's appear animations together, then calls an optional
 * callback once a 5-unit timer ends. The depart animation plays only on the dock and calls its
 * callback after 7 units. Both animator wrappers are rebuilt from the asset provider on every
 * StartAppearAnimation call. StartDepartAnimation uses the dock animator stored by that call, so
 * StartAppearAnimation must have run first.
 */
using System;
using Data;
using UnityEngine;

namespace Core
{
    public class AppearAnimationStarter : IStartAppearAnimation
    {
        IResourcesStorageProvider _resourcesStorageProvider;

        IAssetProvider assetProvider = new AssetProvider();

        IApperingEntityAnimator dockAppearAnimator;
        IApperingEntityAnimator playerAppearerAnimator;

        IStartTimer startTimer;

        public AppearAnimationStarter(IResourcesStorageProvider resourcesStorageProvider, ICoroutineRunner coroutineRunner)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            startTimer = new Timer(coroutineRunner);
        }

        public void StartAppearAnimation(Action action = null)
        {
            playerAppearerAnimator = new AppearingEntityAnimator(assetProvider.GetAssetPrefab(ObjectVariants.PLAYER_SHIP, _resourcesStorageProvider).GetComponent<Animator>());
            dockAppearAnimator = new AppearingEntityAnimator(assetProvider.GetAssetPrefab(ObjectVariants.DOCK, _resourcesStorageProvider).GetComponent<Animator>());

            playerAppearerAnimator.PlayAppearTrigger();
            dockAppearAnimator.PlayAppearTrigger();

            // The lambda wraps a possibly null action, so the timer always gets a callback and a
            // missing one is skipped.
            startTimer.StartTimerWithAction(5, () => { action?.Invoke(); });
        }

        public void StartDepartAnimation(Action action = null)
        {
            dockAppearAnimator.PlayDepartTrigger();

            startTimer.StartTimerWithAction(7, () => { action?.Invoke(); });
        }
    }
}
