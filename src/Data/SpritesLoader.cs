/*
 * Loads sprite ScriptableObjects from Resources/Data/Sprites into a SpritesResource or
 * BackgroundSpriteResources, and releases them again. The bulk methods load a whole folder chosen
 * by data type. The single methods load one asset by name or level and skip keys that are already
 * present. The loader remembers the last background loaded, so unloading passes over both that
 * background and DEFAULT.
 */
using Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Data
{
    public class SpritesLoader : ILoadSpritesData
    {
        private Dictionary<Type, string> _folders;
        private string path;
        /// <summary>
        /// Set by each background load and checked by the unload guard. Starts at DEFAULT.
        /// </summary>
        private BackgroundVariants _currentBackGround;

        public SpritesLoader()
        {
            path = "Data/Sprites/";
            _currentBackGround = BackgroundVariants.DEFAULT;
            _folders = new Dictionary<Type, string>()
            {
                {typeof(EnemySpriteStaticData), "EnemySprites" },
                {typeof(CardSpriteStaticData), "CardsSprites" },
                {typeof(DockSpriteStaticData), "DockSprites"},
                {typeof(PlayerSpriteStaticData), "PlayerSprites"},
                {typeof(ArtifactImageStaticData), "Artifacts" },
                {typeof(CommandSpriteStaticData), "CommandSprites" }
            };
        }
        /// <summary>
        /// Nothing here is awaited, so the whole folder loads synchronously before the task is
        /// returned. Keys come from each asset's GetSpriteName, used in the level table, so a
        /// repeated key makes Add throw.
        /// </summary>
        public async Task LoadPlayerSprites(SpritesResource resource)
        {
            PlayerSpriteStaticData[] startSprites = Resources.LoadAll<PlayerSpriteStaticData>(path + _folders[typeof(PlayerSpriteStaticData)]);
            foreach (var sprite in startSprites)
            {
                resource.PlayerSprites.Add(sprite.GetSpriteName, sprite.GetSprite);
            }
        }
        /// <summary>
        /// Loads the folder mapped to the given type into the name-keyed table. Each asset must
        /// implement IOneSpriteData, and names must be unique across all folders that share this
        /// table.
        /// </summary>
        public async Task LoadOneSpritesData(Type type, SpritesResource resource)
        {
            UnityEngine.ScriptableObject[] scriptableObjects = Resources.LoadAll<ScriptableObject>(path + _folders[type]);
            foreach (IOneSpriteData entity in scriptableObjects)
            {
                resource.Sprites.Add(entity.GetSpriteName, entity.GetSprite);
            }
        }
        /// <summary>
        /// The path ends with the dock name, for example Data/Sprites/DockSprites/name, and the
        /// same name is the cache key. An existing key leaves the cache unchanged.
        /// </summary>
        public void LoadDockSprite(string dockName, SpritesResource resource)
        {
            var data = Resources.Load<DockSpriteStaticData>(path + _folders[typeof(DockSpriteStaticData)] + "/"  + dockName);
            if (!resource.Sprites.ContainsKey(dockName))
            {
                resource.Sprites.Add(dockName, data.DockSprite);
            }
        }
        public void LoadEnemySprite(string enemyName, SpritesResource resource)
        {
            var data = Resources.Load<EnemySpriteStaticData>(path + _folders[typeof(EnemySpriteStaticData)] + "/" +enemyName);
            if (!resource.Sprites.ContainsKey(enemyName))
            {
                resource.Sprites.Add(enemyName, data.EnemySprite);
            }            
        }
        /// <summary>
        /// Follows the same pattern keyed by level: level 2 loads Data/Sprites/PlayerSprites/2 and
        /// stores the sprite under key 2.
        /// </summary>
        public void LoadPlayerSprites(int level, SpritesResource resource)
        {
            var data = Resources.Load<PlayerSpriteStaticData>(path + _folders[typeof(PlayerSpriteStaticData)] + "/" + level);

            if (!resource.PlayerSprites.ContainsKey(level))
            {
                resource.PlayerSprites.Add(level, data.GetSprite);
            }
        }
        /// <summary>
        /// Does nothing for an unknown name. Otherwise it frees the asset before removing the key,
        /// so a later single load reads it from Resources again.
        /// </summary>
        public void UnLoadSprite(string name, SpritesResource resource)
        {
            if (resource.Sprites.ContainsKey(name.ToString()))
            {
                Resources.UnloadAsset(resource.Sprites[name.ToString()]);
                resource.Sprites.Remove(name);
            }
        }
        /// <summary>
        /// Fills the NFT sprite table from the Artifacts folder through that table's LoadSprite
        /// method rather than a dictionary Add.
        /// </summary>
        public async Task LoadNFTSprites(SpritesResource resource)
        {
            ArtifactImageStaticData[] NFTSprites = Resources.LoadAll<ArtifactImageStaticData>(path + _folders[typeof(ArtifactImageStaticData)]);
            foreach (var sprite in NFTSprites)
            {
                resource.NFTSprites.LoadSprite(sprite.GetSpriteName, sprite.GetSprite);
            }
        }
        /// <summary>
        /// Takes the cache key from the loaded asset, not from the argument. The argument becomes
        /// the current background even when the asset was already cached.
        /// </summary>
        public void LoadBackgoundSprites(BackgroundVariants variant, BackgroundSpriteResources resources)
        {
            var data = Resources.Load<BackgroundSpritesStaticData>(path + "BackGroundSprites/"+variant);
            if (!resources.Sprites.ContainsKey(data.GetBackgroundVariants))
            {
                resources.Sprites.Add(data.GetBackgroundVariants, data);
            }
            _currentBackGround = variant;
        }
        public void UnLoadBackgroundSprites(BackgroundVariants variant, BackgroundSpriteResources resources)
        {
            // Passes over the background in use and DEFAULT. Any other variant must be cached,
            // because it is indexed without a check.
            if (variant != _currentBackGround&& variant != BackgroundVariants.DEFAULT)
            {
                Resources.UnloadAsset(resources.Sprites[variant].GetBackgroundSprite);
                // Frees the background sprite and every sprite in each moveable-sprite array,
                // skipping null arrays, and then drops the cache entry.
                foreach (var item in resources.Sprites[variant].GetMoveableSprites.Values)
                {

                    if (item != null)
                    {
                        for (int i = 0; i < item.Length; i++)
                        {
                            Resources.UnloadAsset(item[i]);
                        }
                    }

                }
                resources.Sprites.Remove(variant);
            }
        }
    }
}
