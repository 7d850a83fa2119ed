/*
 * Wraps one ResourcesStorage and returns that same instance to every caller through
 * IResourcesStorageProvider.
 */
using Data;
namespace Core {
    public class ResourcesStorageProvider : IResourcesStorageProvider {
        private ResourcesStorage _resourcesStorage;
        public ResourcesStorageProvider(ResourcesStorage resourcesStorage) {
            _resourcesStorage = resourcesStorage;
        }
        public ResourcesStorage GetResourcesStorage => _resourcesStorage;
    }
}
