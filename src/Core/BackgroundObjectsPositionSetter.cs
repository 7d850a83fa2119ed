/*
 * Brings the background objects of one variant into view over time. SetObjectsPositionsOnScreen
 * immediately places one object of each registered category somewhere on screen. StartCoroutines
 * then launches one coroutine for each category that BackgroundMover.Init registered in
 * BackgroundResources.MoveableObjects. Each coroutine waits a start delay, then keeps reactivating
 * inactive objects just past the right edge at the configured interval. _spawnCoroutines records
 * the running coroutines so StopCoroutines can stop them and a restart never duplicates them.
 */
using System.Collections;
using System.Collections.Generic;
using Data;

using UnityEngine;

namespace Core
{
    public class BackgroundObjectsPositionSetter
    {
        private const int SlowSpawn = 4;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        
        private CoroutineManager _coroutineRunner;
        private readonly BackgroundVariants _backgroundVariant;
        
        private Dictionary<Data.BackgroundObjectsVariants, Coroutine> _spawnCoroutines =
            new Dictionary<Data.BackgroundObjectsVariants, Coroutine>();
        
        /// <summary>
        /// The six categories a spawner may be started for, the same set that BackgroundMover
        /// handles.
        /// </summary>
        private BackgroundObjectsVariants[] moveableEnums =
            new BackgroundObjectsVariants[] {BackgroundObjectsVariants.BIG_CLOUD, BackgroundObjectsVariants.SMALL_CLOUD,
                BackgroundObjectsVariants.MEDIUM_CLOUD, BackgroundObjectsVariants.HAZES,
                BackgroundObjectsVariants.MAIL_STONE,BackgroundObjectsVariants.BIG_MAIL_STONE};


        private BackgroundResources _backgroundResources;

        private IProvideBackgroundObjectSettings _provideSettings;

        private bool _spawn = true;


        public BackgroundObjectsPositionSetter(IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineRunner, BackgroundVariants backgroundVariant)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineRunner = coroutineRunner;
            _backgroundVariant = backgroundVariant;
            _provideSettings = new BackgroundObjectsSettingsProvider(resourcesStorageProvider);
            // Only the component reference is cached. Its MoveableObjects dictionary is filled
            // later by BackgroundMover.Init and is read live on every use.
            _backgroundResources = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(BackgroundVariants)].Assets[_backgroundVariant]
                .GetComponent<BackgroundResources>(); 
        }


        public void SetObjectsPositionsOnScreen()
        {
            foreach (var item in _backgroundResources.MoveableObjects)
            {
                // BIG_MAIL_STONE objects get no initial on-screen spot and appear only through the
                // spawn coroutine. Index 0 requires every other registered list to hold at least
                // one object.
                if (item.Key == BackgroundObjectsVariants.BIG_MAIL_STONE) continue;
                item.Value[0].SetPosition(true);
            }
        }
        
        public void StartCoroutines()
        {
            _spawn = true;
            // Clearing first leaves each category with at most one running spawner after the loop.
            StopCoroutines();
            foreach (var type in moveableEnums)
            {
                // Categories without a registered mover list get no spawner.
                if (_backgroundResources != null && !_spawnCoroutines.ContainsKey(type) && _backgroundResources.MoveableObjects.ContainsKey(type))
                {
                    Coroutine coroutine = _coroutineRunner.StartCoroutine(ActivateObjects(type));
                    _spawnCoroutines.Add(type, coroutine);
                }
            }
        }
        public void StopCoroutines()
        {
            _spawn = false;
            foreach (var type in moveableEnums)
            {
                if (_spawnCoroutines.ContainsKey(type) && _backgroundResources.MoveableObjects.ContainsKey(type))
                {
                    _coroutineRunner.StopCoroutine(_spawnCoroutines[type]);
                    _spawnCoroutines.Remove(type);
                }
            }
        }
        
        
        private IEnumerator ActivateObjects(BackgroundObjectsVariants variant)
        {
            yield return new WaitForSeconds(_provideSettings.GetSettings(_backgroundVariant, variant).CloudStartActivationDelay);

            while (true)
            {
                // Each tick activates at most one object: the first inactive one in list order,
                // placed beyond the right edge. If all objects are active, the tick does nothing.
                for (var i = 0; i < _backgroundResources.MoveableObjects[variant].Count; i++)
                {
                    if (!_backgroundResources.MoveableObjects[variant][i].CloudGameObject.activeSelf)
                    {
                        _backgroundResources.MoveableObjects[variant][i].SetPosition(false);
                        
                        // The random layer change is disabled when GameData.Zone equals "batl",
                        // whatever the settings allow.
                        bool canOverlap = _provideSettings.GetSettings(_backgroundVariant, variant).CanOverLap && _resourcesStorageProvider.GetResourcesStorage.GameData.Zone != "batl";
                        _backgroundResources.MoveableObjects[variant][i].ChangeOrderInLayer(variant, canOverlap);
                        break;
                    }
                }
                // The interval is read from settings on every pass, so a change to
                // CloudActivationDelay applies from the next wait.
                yield return new WaitForSeconds(_provideSettings.GetSettings(_backgroundVariant, variant).CloudActivationDelay);
            }
            
        }

        
    }
}
