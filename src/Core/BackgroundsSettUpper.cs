/*
 * Creates the pieces of a background variant at most once. If storage has no model for the
 * variant, it adds an empty model, builds the objects, registers a mover and a position setter,
 * and then runs the mover's Init. The model must exist before BackgroundObjectsSetUpper is
 * constructed, and Init needs the objects that set-up just built. Repeat calls for a known variant
 * do nothing.
 */
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class BackgroundsSettUpper 
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private readonly CoroutineManager _coroutineManager;

        public BackgroundsSettUpper(IResourcesStorageProvider resourcesStorageProvider, CoroutineManager coroutineManager)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineManager = coroutineManager;
        }
    
        public void SetUp(BackgroundVariants variant)
        {
            if (!_resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel.ContainsKey(variant))
            {
                _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel.Add(variant, new BackgroundObjectsModel());
            
                new BackgroundObjectsSetUpper(_resourcesStorageProvider, variant).SetUpObjects();
                _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers.Add(variant, new BackgroundMover(_resourcesStorageProvider, variant));
                _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsPositionSetters.Add(variant, new BackgroundObjectsPositionSetter(_resourcesStorageProvider, _coroutineManager, variant));
            
                // Init registers the mover lists in BackgroundResources.MoveableObjects, which the
                // position setter reads when its coroutines start.
                _resourcesStorageProvider.GetResourcesStorage.BackgroundMovers[variant].Init();   
            } 
        }
    }
}
