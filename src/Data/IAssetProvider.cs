/*
 * Declares a lookup that returns a GameObject prefab for any enum variant, given a resources
 * storage provider.
 */
using System;
using Core;
using UnityEngine;

namespace Data
{
    public interface IAssetProvider
    {
        GameObject GetAssetPrefab<T>(T variant, IResourcesStorageProvider resourcesStorageProvider) where T : Enum;
    }
}
