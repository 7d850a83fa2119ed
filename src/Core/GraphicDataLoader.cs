/*
 * Loads sprites and animator controllers for the current enemy, player skins by level, and the
 * current dock. Sprites come from the storage's SpritesResource, and controllers go through
 * AssetsLoader. Player skin levels are tracked so each one loads once and is unloaded only if it
 * was loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Core {
    using Data;
    public class GraphicDataLoader {
        private AssetsLoader _assetsLoader;
        private IResourcesStorageProvider _resourcesStorageProvider;
        SpritesLoader _spritesLoader = new SpritesLoader();
        string _currentEnemy = "";
        string _currentDock = "";
        /// <summary>
        /// Player levels whose skins are loaded. It guards both loading and unloading.
        /// </summary>
        List<int> _loadedSkins = new List<int>();
        public GraphicDataLoader(IResourcesStorageProvider resourcesStorageProvider) {
            _resourcesStorageProvider = resourcesStorageProvider;
            _assetsLoader = new AssetsLoader(resourcesStorageProvider);
        }

        /// <summary>
        /// Enemy sprites load only when pve is true, but the animator controller is loaded in both
        /// cases.
        /// </summary>
        public void LoadEnemyData(string enemyName, bool pve) {
            if (pve) _spritesLoader.LoadEnemySprite(enemyName, _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            _assetsLoader.LoadEnemyAnimationController(GetEnemyEnum(enemyName));
            _currentEnemy = enemyName;
        }
        public void UnLoadEnemyData() {
        }
        /// <summary>
        /// A repeated call with a level already in _loadedSkins does nothing.
        /// </summary>
        public void LoadPlayerData(int level) {
            if (!_loadedSkins.Contains(level)) {
                _spritesLoader.LoadPlayerSprites(level, _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
                _assetsLoader.LoadPlayerAnimationController(level);
                _loadedSkins.Add(level);
            }
        }

        /// <summary>
        /// Sprites are unloaded by the level's decimal text, so level 3 unloads the entry "3". A
        /// level that is not loaded is ignored.
        /// </summary>
        public void UnLoadPlayerData(int level) {
            if (_loadedSkins.Contains(level)) {
                _loadedSkins.Remove(level);
                _spritesLoader.UnLoadSprite(level.ToString(), _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            }
        }

        public void LoadDockData(string dockName) {
            _spritesLoader.LoadDockSprite(dockName, _resourcesStorageProvider.GetResourcesStorage.SpritesResource);
            _assetsLoader.LoadDockAnimationController(GetDockEnum(dockName));
            _currentDock = dockName;
        }

        public void UnLoadDockData() {
        }

        /// <summary>
        /// The dock name has to equal an enum member name exactly, case included, to select that
        /// member.
        /// </summary>
        DockAnimatorControllerVariants GetDockEnum(string dock) {
            DockAnimatorControllerVariants enumFromString = DockAnimatorControllerVariants.DEFAULT;
            System.Enum.TryParse(dock, out enumFromString);
            return enumFromString;
        }

        EnemyAnimatorControllerVariants GetEnemyEnum(string enemyName) {
            EnemyAnimatorControllerVariants enumFromString = EnemyAnimatorControllerVariants.DEFAULT;
            System.Enum.TryParse(enemyName, out enumFromString);
            return enumFromString;
        }
    }
}
