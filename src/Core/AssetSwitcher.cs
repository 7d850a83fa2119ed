/*
 * Turns scene objects on and off by enum key, resolving each one through an AssetProvider against
 * the resources storage. SwitchAllObjectsOff instead walks every asset in the storage's
 * AssetsResourceses map, which is read once at construction.
 */
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class AssetSwitcher : IAssetSwitcher
    {
        private Dictionary<Type, AAssetsResources> _resourceses;
        private IAssetProvider _assetProvider = new AssetProvider();
        private readonly IResourcesStorageProvider _resourcesStorageProvider;
        public AssetSwitcher(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _resourceses = resourcesStorageProvider.GetResourcesStorage.AssetsResourceses;
        }
        public void Switch(Enum newEnum, bool isActive)
        {
            _assetProvider.GetAssetPrefab(newEnum, _resourcesStorageProvider).SetActive(isActive);
        }


        public void SwitchObjectsByConstants(Enum[] enums, bool activate)
        {
            for (int i = 0; i < enums.Length; i++)
            {
                _assetProvider.GetAssetPrefab(enums[i], _resourcesStorageProvider).SetActive(activate);
            }
        }

        public void SwitchAllObjectsOff()
        {

            // Every asset in every resource group is deactivated, whatever enum it belongs to.
            foreach (AAssetsResources a in _resourceses.Values)
            {
                foreach (GameObject go in a.Assets.Values)
                {
                    go.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Toggles the object's active state, exactly like Switch, rather than its interactability.
        /// </summary>
        public void SwitchButtonInteraction(Enum newEnum, bool interact)
        {
            _assetProvider.GetAssetPrefab(newEnum, _resourcesStorageProvider).SetActive(interact);
        }

        /// <summary>
        /// Exactly one arrow is shown: the right one when right is true, the left one otherwise.
        /// </summary>
        public void SwitchDirectionView(bool right)
        {
            DirectionsView directionsView = _assetProvider.GetAssetPrefab(UIPanelVariants.DIRECTTION, _resourcesStorageProvider).GetComponent<DirectionsView>();
            directionsView.RightDirection.SetActive(right);
            directionsView.LeftDirection.SetActive(!right);
        }
    }
}
