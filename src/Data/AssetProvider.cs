/*
 * Finds a prefab in two steps: it picks the asset group by the enum value's runtime type, then the
 * prefab stored under that value.
 */
using Core;
using UnityEngine;

namespace Data
{
    public class AssetProvider: IAssetProvider
    {
        public GameObject GetAssetPrefab<T>(T variant, IResourcesStorageProvider resourcesStorageProvider) where T : System.Enum
        {
            return resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[variant.GetType()].Assets[variant];
        }       
    }
}
