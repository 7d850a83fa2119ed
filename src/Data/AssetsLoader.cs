/*
 * Fills the shared resources storage with prefabs and animator controllers loaded from Unity's
 * Resources folders. Each enum type that names a group of prefabs maps to a subfolder under Data.
 * LoadAllAssetDataToResources walks that map, loading each folder into the matching asset group,
 * and then builds the background object settings. Animator controllers are loaded one at a time by
 * variant or level and cached in the storage until UnLoadAnimationController releases them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class AssetsLoader: ILoadData
    {
        /// <summary>
        /// Maps each enum type to its subfolder under Resources/Data, and every folder load looks
        /// it up here, so a type missing from the map throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Type, string> _folders;

        private readonly Core.IResourcesStorageProvider _resourcesStorageProvider;
        public AssetsLoader(Core.IResourcesStorageProvider resourcesStorageProvider)
        {

            _folders = new Dictionary<Type, string>()
            {
                {typeof(UIPanelVariants), "Panels" },
                {typeof(UIWindowPanelVariants), "Windows" },
                {typeof(ObjectVariants), "Objects" },

                {typeof(Core.CommandButtonVariants), "CommandButtons" },
                {typeof(Core.RequestButtonVariants), "RequestButtons" },
                {typeof(Core.PlayerRequestButtonVariants), "PlayerRequestButtons" },
                {typeof(Core.EnemyRequestButtonVariants), "EnemyRequestButtons" },
                {typeof(PlayerGameplayButtonsVariants), "PlayerGameplayButtons" },
                {typeof(EnemyGameplayButtonsVariants), "EnemyGameplayButtons" },
                {typeof(DockGameplayButtonsVariants), "DockGameplayButtons" },
                {typeof(BackgroundVariants), "Backgrounds" },
                {typeof(Core.UIButtonVariants), "UIButtons" }

            };

            _resourcesStorageProvider = resourcesStorageProvider;

        }
        /// <summary>
        /// Each ScriptableObject in the folder must implement IStaticData, or the foreach cast
        /// throws InvalidCastException. Two assets with the same Variant make Add throw.
        /// </summary>
        public void LoadPrefabsToResources(Type type, AAssetsResources aAssetsResources)
        {

            ScriptableObject[] datas = Resources.LoadAll<ScriptableObject>("Data/" + _folders[type]);
            foreach (IStaticData data in datas)
            {

                aAssetsResources.Assets.Add(data.Variant, data.Prefab);

            }

        }
        public void LoadEnemyAnimationController(EnemyAnimatorControllerVariants variant)
        {
            // Looks the asset up by the variant's enum name: a variant named X loads
            // Data/AnimatorControllers/Enemy/X.
            var data = Resources.Load<EnemyAnimatorControllerStaticData>(string.Format("Data/AnimatorControllers/Enemy/{0}", variant));

            // Keeps a variant that is already cached, so repeated calls do not throw, though the
            // asset is still loaded first.
            if (!_resourcesStorageProvider.GetResourcesStorage.OverridedControllers.ContainsKey(variant))
            {
                _resourcesStorageProvider.GetResourcesStorage.OverridedControllers.Add(variant, data.Controller);
            }
        }
        /// <summary>
        /// Uses the level number both as the resource name and, cast to
        /// PlayerAnimatorControllerVariants, as the cache key: level 3 loads .../Player/3.
        /// </summary>
        public void LoadPlayerAnimationController(int level)
        {
            var data = Resources.Load<PlayerAnimatorControllerStaticData>(string.Format("Data/AnimatorControllers/Player/{0}", level));

            if (!_resourcesStorageProvider.GetResourcesStorage.OverridedControllers.ContainsKey((PlayerAnimatorControllerVariants)level))
            {
                _resourcesStorageProvider.GetResourcesStorage.OverridedControllers.Add((PlayerAnimatorControllerVariants)level, data.Controller);
            }
        }
        public void LoadDockAnimationController(DockAnimatorControllerVariants variant)
        {
            var data = Resources.Load<DockAnimatorControllerStaticData>(string.Format("Data/AnimatorControllers/Dock/{0}", variant));
            if (!_resourcesStorageProvider.GetResourcesStorage.OverridedControllers.ContainsKey(variant))
            {
                _resourcesStorageProvider.GetResourcesStorage.OverridedControllers.Add(variant, data.Controller);
            }
        }
        /// <summary>
        /// Takes any enum, so enemy, player and dock controllers share one unload path. The variant
        /// must already be cached, because it is read before it is removed.
        /// </summary>
        public void UnLoadAnimationController(Enum variant)
        {
            Debug.Log("Unload controller " + variant);
            // Frees the controller asset before dropping its cache entry, so the next load call
            // reads it from Resources again.
            Resources.UnloadAsset(_resourcesStorageProvider.GetResourcesStorage.OverridedControllers[variant]);
            _resourcesStorageProvider.GetResourcesStorage.OverridedControllers.Remove(variant);

        }
        /// <summary>
        /// Builds one settings table per background by loading every settings asset in that
        /// background's folder and keying each by its object variant.
        /// </summary>
        private void LoadBackgroundObjectsResources(Core.IResourcesStorageProvider resourcesStorageProvider)
        {
            Dictionary<BackgroundVariants, Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>> settingsResources = new Dictionary<BackgroundVariants, Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>>();

            // Casting the index assumes the enum values run 0, 1, 2 and so on without gaps.
            for (int i = 0; i < Enum.GetNames(typeof(BackgroundVariants)).Length; i++)
            {
                var data = Resources.LoadAll<BackgroundObjectSettingsStaticData>("Data/Settings/BackgroundObjects/" + (BackgroundVariants)i);
                settingsResources.Add((BackgroundVariants)i, new Dictionary<BackgroundObjectsVariants, BackgroundObjectSettingsStaticData>());
                foreach (var entity in data)
                {
                    // Files each entry under the background named inside the asset, not under the
                    // folder it came from. A repeated object variant within one background makes
                    // Add throw.
                    settingsResources[entity.BackgroundVariant].Add(entity.BackgroundObjectsVariants, entity);
                }
            }
            // Copies the tables into the shared storage only after every folder has been read.
            foreach (var item in settingsResources)
            {
                resourcesStorageProvider.GetResourcesStorage.BackgroundObjectSettingsStaticDatas.Add(item.Key, item.Value);
            }
        }
        /// <summary>
        /// Assigns through the indexer rather than Add, so an existing prefab for the variant is
        /// replaced instead of throwing.
        /// </summary>
        public void LoadInGameAsset<T>(T variant, GameObject panelAsset, AAssetsResources aAssetsResources) where T: Enum
        {
            aAssetsResources.Assets[variant] = panelAsset;
        }

        /// <summary>
        /// The storage's group dictionary must already hold a group for every mapped type, because
        /// each one is read by key.
        /// </summary>
        public void LoadAllAssetDataToResources(Core.IResourcesStorageProvider resourcesStorageProvider)
        {
            Dictionary<Type, AAssetsResources> assetsResources =resourcesStorageProvider.GetResourcesStorage.AssetsResourceses;
          
            foreach (var item in _folders)
            {
                LoadPrefabsToResources(item.Key, assetsResources[item.Key]);
            }
            LoadBackgroundObjectsResources(resourcesStorageProvider);
        }
    }
}
