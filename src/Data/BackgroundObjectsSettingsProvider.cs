/*
 * Returns the settings asset for one object on one background from the table AssetsLoader builds,
 * so it is useful only after that bulk load has run.
 */
using Core;
using UnityEngine;

namespace Data
{
    public class BackgroundObjectsSettingsProvider: IProvideBackgroundObjectSettings
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        public BackgroundObjectsSettingsProvider(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
        }
        public BackgroundObjectSettingsStaticData GetSettings(BackgroundVariants backgroundVariant, BackgroundObjectsVariants variants)
        {
            // Returns null for an unknown object variant, but the background itself must be in the
            // table or the outer lookup throws.
            if(!_resourcesStorageProvider.GetResourcesStorage.BackgroundObjectSettingsStaticDatas[backgroundVariant].ContainsKey(variants))
            { return null; }

            return _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectSettingsStaticDatas[backgroundVariant][variants];
        }
    }
}
