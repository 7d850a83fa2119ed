/*
 * Declares three loads: all asset data into a storage provider, prefabs by Type, and one
 * enum-keyed in-game asset.
 */
using System;
using UnityEngine;

namespace Data
{
    public interface ILoadData
    {
        void LoadAllAssetDataToResources(Core.IResourcesStorageProvider resourcesStorageProvider);

        void LoadPrefabsToResources(Type type, AAssetsResources aAssetsResources);

        void LoadInGameAsset<T>(T variant, GameObject panelAsset, AAssetsResources aAssetsResources) where T : Enum;
    }
}
