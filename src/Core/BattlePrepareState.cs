/*
 * Game state that runs its sprite-loading step when entered. The constructor takes the sprites
 * resource from the shared resources storage, so the state holds it ready for that step.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class BattlePrepareState : AState
    {
        readonly SpritesResource _spritesResource;
        readonly IResourcesStorageProvider _resourcesStorageProvider;

        SpritesLoader _loadData;

        public BattlePrepareState(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _spritesResource = resourcesStorageProvider.GetResourcesStorage.SpritesResource;
        }

        public override void Enter()
        {
            LoadSprites();
        }

        void LoadSprites()
        {

        }
    }
}
