/*
 * Applies game settings through one public call that runs each private setup step in turn, keeping
 * the resources storage provider for those steps.
 */
using Core;
using UnityEngine;
using UnityEngine.UI;

namespace Data
{
    public class SettingsSetUpper : ISetUpSettings
    {
        private IResourcesStorageProvider _resourcesStorageProvider;

        public SettingsSetUpper(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
        }

        public void SetUpSettings()
        {            
            SetUpFullScreenToggle();
        }
        private void SetUpFullScreenToggle()
        {
        }
    }
}
