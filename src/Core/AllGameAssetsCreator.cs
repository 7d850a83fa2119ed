/*
 * Instantiates every prefab in the resources storage under a parent chosen by its variant enum
 * type, then fixes the order of named instances among their siblings. The storage's
 * AssetsResourceses dictionary drives the loop, and CreateAssetService does each instantiation and
 * registration. SetUpSiblingIndexes has to run after every asset exists, because it looks the same
 * keys up again through AssetProvider and moves what it gets back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data;
using TMPro;
using UnityEngine;
namespace Core {
    public class AllGameAssetsCreator : ICreateAllAssets {
        /// <summary>
        /// Named parent transforms. The keys "gameOjects", "ui", "playerButtons",
        /// "playerSortingButtons", "enemySortingButtons", "background" and "dockButtons" must all
        /// be present, spelled exactly so.
        /// </summary>
        readonly Dictionary<string, Transform> _roots;
        IResourcesStorageProvider _storageProvider;
        public AllGameAssetsCreator(IResourcesStorageProvider storageProvider, Dictionary<string, Transform> roots) {
            _storageProvider = storageProvider;
            _roots = roots;
        }
        public void CreateAllGameAssets() {
            ICreateAsset assetInitializeService = new CreateAssetService(_storageProvider);
            // Maps each variant enum type to the root its instances go under, and several types
            // share a root. A missing key in _roots throws KeyNotFoundException here, before
            // anything is created.
            Dictionary<Type, Transform> assetTypeToParent = new Dictionary<Type, Transform>()
            {
                { typeof(ObjectVariants), _roots["gameOjects"]},
                { typeof(UIPanelVariants), _roots["ui"]},
                { typeof(UIWindowPanelVariants), _roots["ui"]},
                { typeof(CommandButtonVariants), _roots["playerButtons"]},
                { typeof(RequestButtonVariants), _roots["playerButtons"]},
                { typeof(PlayerRequestButtonVariants), _roots["playerSortingButtons"]},
                { typeof(EnemyRequestButtonVariants), _roots["enemySortingButtons"]},
                { typeof(BackgroundVariants), _roots["background"]},
                { typeof(UIButtonVariants), _roots["ui"]},
                { typeof(PlayerGameplayButtonsVariants), _roots["playerSortingButtons"]},
                { typeof(EnemyGameplayButtonsVariants), _roots["enemySortingButtons"]},
                { typeof(DockGameplayButtonsVariants), _roots["dockButtons"]}
            };

            // Each entry is keyed by a variant enum type, and its Assets dictionary is keyed by
            // that enum's members.
            foreach (KeyValuePair<Type, AAssetsResources> element in _storageProvider.GetResourcesStorage.AssetsResourceses) {
                // The keys are copied with ToList, so the loop stays valid if Initialize writes
                // back into this Assets dictionary. Each call uses the default sibling index 0, so
                // a later instance lands before earlier ones under the same root. A storage type
                // with no entry in assetTypeToParent throws KeyNotFoundException.
                foreach (var item in element.Value.Assets.Keys.ToList()) assetInitializeService.Initialize(item, assetTypeToParent[element.Key]);
            }
            // Runs only after every instance exists, since it reorders the objects that the
            // created keys now resolve to.
            SetUpSiblingIndexes();
        }
        /// <summary>
        /// SetAsLastSibling moves an object to the end of its own parent's children, so among
        /// siblings the last call in this method ends up last. For example, under the ui root
        /// INVENTORY is moved, then ENEMY_STATS, so ENEMY_STATS follows INVENTORY. Any ui child not
        /// named here stays ahead of all named ones. Only the relative order of calls that share a
        /// root matters.
        /// </summary>
        void SetUpSiblingIndexes() {
            AssetProvider assetProvider = new AssetProvider();
            // DEPART is pushed to the front of the playerButtons root, the one call here that
            // moves an object first rather than last.
            assetProvider.GetAssetPrefab<RequestButtonVariants>(ConstantsRequestButtonsData.DEPART, _storageProvider).transform.SetAsFirstSibling();
            //Player's GameBar buttons
            //UIPanels
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.INVENTORY, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.ENEMY_STATS, _storageProvider).transform.SetAsLastSibling();
            //PlayerRequestButtons
            assetProvider.GetAssetPrefab<PlayerRequestButtonVariants>(PlayerRequestButtonVariants.FLEE, _storageProvider).transform.SetAsLastSibling();
            //PlayerGamePlayButtons
            assetProvider.GetAssetPrefab<PlayerGameplayButtonsVariants>(PlayerGameplayButtonsVariants.INVENTORY, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<PlayerRequestButtonVariants>(PlayerRequestButtonVariants.FULL_REPAIR, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<PlayerRequestButtonVariants>(PlayerRequestButtonVariants.REPAIR, _storageProvider).transform.SetAsLastSibling();
            //Enemy's GameBar buttons
            //EnemyGameplayButtons
            assetProvider.GetAssetPrefab<EnemyGameplayButtonsVariants>(EnemyGameplayButtonsVariants.ENEMY_STATS, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<EnemyGameplayButtonsVariants>(EnemyGameplayButtonsVariants.INVENTORY, _storageProvider).transform.SetAsLastSibling();
            //EnemyRequestButtons
            assetProvider.GetAssetPrefab<EnemyRequestButtonVariants>(EnemyRequestButtonVariants.VOLLEY_SHOT, _storageProvider).transform.SetAsLastSibling();
            //Dock Buttons
            //DockGameplayButtons
            assetProvider.GetAssetPrefab<DockGameplayButtonsVariants>(ConstantsData.SHOP_BUTTON, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<DockGameplayButtonsVariants>(ConstantsData.STASH_BUTTON, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<DockGameplayButtonsVariants>(DockGameplayButtonsVariants.BANK, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<DockGameplayButtonsVariants>(DockGameplayButtonsVariants.HIRE, _storageProvider).transform.SetAsLastSibling();
            //Console Log
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.CONSOLE_LOG, _storageProvider).transform.SetAsLastSibling();
            //utility buttons
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.HUD, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.DIARY, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.STATS, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.LEADERBOARD, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIButtonVariants>(UIButtonVariants.SETTINGS, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.HIRE, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.REPORT, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.REWARD, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.TUTORIALS, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.LEADERBOARD, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.PLAYER_PROFILE, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.SETTINGS, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.SHOP, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIWindowPanelVariants>(UIWindowPanelVariants.DOCKYARD, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.STASH, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.BANK, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.DIARY, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.FULL_SCREEN, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.TIMER, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.NEW_HIRE, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.RETIRE, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.NO_DOUBLOONS, _storageProvider).transform.SetAsLastSibling();

            assetProvider.GetAssetPrefab<UIPanelVariants>(ConstantsData.TUTORIAL_PANEL, _storageProvider).transform.SetAsLastSibling();

            // LOGIN and then SERVER_DEBUGGER are moved last, so they end as the final two children
            // of the ui root. Under a Canvas, later siblings draw over earlier ones.
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.LOGIN, _storageProvider).transform.SetAsLastSibling();
            assetProvider.GetAssetPrefab<UIPanelVariants>(UIPanelVariants.SERVER_DEBUGGER, _storageProvider).transform.SetAsLastSibling();
        }
    }
}
