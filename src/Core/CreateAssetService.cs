/*
 * Creates scene instances from stored prefabs and registers each with AssetsLoader under the
 * storage entry for its enum type. It also builds lists of inactive GameObjects, each carrying a
 * SpriteRenderer.
 */
using System;
using System.Collections.Generic;
using Data;
using UnityEngine;
namespace Core {
    public class CreateAssetService : ICreateAsset {
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        private ILoadData _loadAssetData;
        private IAssetProvider _assetProvider = new AssetProvider();
        public CreateAssetService(IResourcesStorageProvider resourcesStorageProvider) {
            _loadAssetData = new AssetsLoader(resourcesStorageProvider);
            _resourcesStorageProvider = resourcesStorageProvider;
        }
        /// <summary>
        /// Instantiates the prefab under root at siblingIndex and stores the new instance in its
        /// place, so the entry returned is that instance; getterType is unused.
        /// </summary>
        public GameObject Initialize<T>(T type, Transform root = null, int siblingIndex = 0, T getterType = default) where T : Enum {
            GameObject result = UnityEngine.Object.Instantiate(_assetProvider.GetAssetPrefab<T>(type, _resourcesStorageProvider), root);
            // With the default index 0, the new instance becomes the first child of root.
            result.transform.SetSiblingIndex(siblingIndex);
            // type.GetType() picks the storage entry by the enum's runtime type. An enum type with
            // no entry throws KeyNotFoundException.
            _loadAssetData.LoadInGameAsset(type, result, _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[type.GetType()]);
            // This lookup comes after LoadInGameAsset, so it resolves through the just-updated
            // storage.
            return _assetProvider.GetAssetPrefab<T>(type, _resourcesStorageProvider);
        }

        /// <summary>
        /// The objects are parented under root and start inactive. An amount of 0 or less returns
        /// an empty list. Because the list starts empty, index i is always the object added in the
        /// same iteration.
        /// </summary>
        public List<GameObject> InitializeSpriteRendererObjectsList(int amount, Transform root) {
            List<GameObject> spriteRendererObjects = new List<GameObject>();
            for (int i = 0; i < amount; i++) {
                GameObject spriteRendererObject = new GameObject();
                spriteRendererObject.transform.parent = root;
                spriteRendererObjects.Add(spriteRendererObject);
                spriteRendererObjects[i].AddComponent<SpriteRenderer>();
                spriteRendererObjects[i].SetActive(false);
            }
            return spriteRendererObjects;
        }
    }
}
