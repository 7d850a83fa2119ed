/*
 * Swaps the runtime animator controller on a prefab found through a new AssetProvider, taking the
 * controller from the shared storage dictionary of override controllers keyed by enum value. For
 * an ENEMY in pvp mode the key comes from the enemy name, not from the variant passed in. A DOCK
 * always uses the passed variant, and any other object variant leaves the animator as it was.
 */
using System;
using System.Collections.Generic;
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class AnimatorChanger
    {
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private IAssetProvider _assetProvider;

        /// <summary>
        /// Taken from storage once, in the constructor; an indexer lookup with an absent key throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<System.Enum, AnimatorOverrideController> controllers;

        public AnimatorChanger(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _assetProvider = new AssetProvider();
            
            controllers = _resourcesStorageProvider.GetResourcesStorage.OverridedControllers;
        }

        public void SetAnimator(ObjectVariants objectVariant, System.Enum animatorVariant, bool pvp = false, string enemyName = "")
        {
            Animator animator = _assetProvider.GetAssetPrefab(objectVariant, _resourcesStorageProvider).GetComponent<Animator>();

            switch (objectVariant)
            {
                case ObjectVariants.ENEMY:
                    if (pvp)
                    { 
                        // In pvp the passed animatorVariant is ignored and the key is built from
                        // the enemy name.
                        animator.runtimeAnimatorController = controllers[GetEnemyEnum(enemyName)];
                        break;
                    }
                    
                    animator.runtimeAnimatorController = controllers[animatorVariant];
                    break;
                case ObjectVariants.DOCK:
                    animator.runtimeAnimatorController = controllers[animatorVariant];
                    break;
            }
        }

        private EnemyAnimatorControllerVariants GetEnemyEnum(string enemyName)
        {
            
            EnemyAnimatorControllerVariants controller = EnemyAnimatorControllerVariants.DEFAULT;
            
            // TryParse picks a member only when the name matches a member name of the enum, with
            // case taken into account.
            Enum.TryParse(enemyName, out controller);

            return controller;
        }
    }
}
