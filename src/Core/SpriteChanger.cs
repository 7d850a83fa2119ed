/*
 * Sets the enemy sprite on the renderer of the prefab for a given object variant, fetching that
 * renderer afresh on each call.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class SpriteChanger : IChangeSprite
    {
        private ISpriteProvider _spriteProvider;
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private IAssetProvider _assetProvider;
        private SpriteRenderer _enemySpriteRenderer;

        public SpriteChanger(ISpriteProvider spriteProvider, IResourcesStorageProvider resourcesStorageProvider)
        {
            _spriteProvider = spriteProvider;
            _resourcesStorageProvider = resourcesStorageProvider;
            _assetProvider = new AssetProvider();
        }

        public void SetSpriteByString(ObjectVariants objectVariant, string type, bool pvp = false, int level = default)
        {
            _enemySpriteRenderer = _assetProvider.GetAssetPrefab(objectVariant, _resourcesStorageProvider).GetComponent<RendererView>().Renderer;
            // In PvP the sprite is mirrored and chosen by level; otherwise it is chosen by the
            // type string and flipX is set to false.
            _enemySpriteRenderer.flipX = pvp;
            _enemySpriteRenderer.sprite = pvp ? _spriteProvider.GetPVPSprite(level) : _spriteProvider.GetPVESprite(type);
        }
    }
}
