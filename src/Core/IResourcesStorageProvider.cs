/*
 * Exposes a resources storage through a read-only getter.
 */
namespace Core
{
    public interface IResourcesStorageProvider
    {
        ResourcesStorage GetResourcesStorage { get; }
    }
}
