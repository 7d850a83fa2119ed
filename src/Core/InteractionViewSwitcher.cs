/*
 * Links selecting the player ship or the enemy with the button roots, the inventory panel and the
 * enemy stats panel. The constructor fetches the needed components from the asset prefabs. SetUp
 * must then be called with roots holding "enemyButtons" and "playerButtons" before any handler has
 * a target. Selecting one entity deselects the other and hides the enemy stats panel. The
 * inventory shows either the player's or the enemy's half, never both. Each SetUp call adds its
 * handlers again, because it uses += and clears nothing.
 */
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class InteractionViewSwitcher
    {
        private IResourcesStorageProvider _resourcesStorageProvider;

        private ClickableEntity _clickableEnemy;
        private ClickableEntity _clickablePlayer;
        private GameObject _enemyStatsPanel;
        private GameObject _enemyButtons;
        private GameObject _playerButtons;

        private SwitchButton _playerInventoryButton;
        private SwitchButton _enemyInventoryButton;
        private SwitchButton _enemyStatsButton;

        private EntitiesInventoryView _entitiesInventoryView;

        public InteractionViewSwitcher(IResourcesStorageProvider resourcesStorageProvider)
        {
            _resourcesStorageProvider = resourcesStorageProvider;

            _clickableEnemy = new AssetProvider().GetAssetPrefab(ObjectVariants.ENEMY, _resourcesStorageProvider).GetComponent<ClickableEntity>();
            _clickablePlayer = new AssetProvider().GetAssetPrefab(ObjectVariants.PLAYER_SHIP, _resourcesStorageProvider).GetComponent<ClickableEntity>();
            _entitiesInventoryView = new AssetProvider().GetAssetPrefab(UIPanelVariants.INVENTORY, _resourcesStorageProvider).GetComponent<EntitiesInventoryView>();
            _enemyStatsPanel = new AssetProvider().GetAssetPrefab(UIPanelVariants.ENEMY_STATS, _resourcesStorageProvider);

            _playerInventoryButton = new AssetProvider().GetAssetPrefab(PlayerGameplayButtonsVariants.INVENTORY, _resourcesStorageProvider).GetComponent<SwitchButton>();
            _enemyInventoryButton = new AssetProvider().GetAssetPrefab(EnemyGameplayButtonsVariants.INVENTORY, _resourcesStorageProvider).GetComponent<SwitchButton>();
            _enemyStatsButton = new AssetProvider().GetAssetPrefab(EnemyGameplayButtonsVariants.ENEMY_STATS, _resourcesStorageProvider).GetComponent<SwitchButton>();
        }

        public void SetUp(Dictionary<string, Transform> roots)
        {
            // Both keys must exist or the indexer throws.
            _enemyButtons = roots["enemyButtons"].gameObject;
            _playerButtons = roots["playerButtons"].gameObject;

            // Enemy click shows its buttons when pressed, always closes the stats panel and clears
            // the player's pressed flag.
            _clickableEnemy.OnEntityClick += (pressed) => { _enemyButtons.SetActive(pressed); };
            _clickableEnemy.OnEntityClick += (pressed) => { _enemyStatsPanel.SetActive(false); };
            _clickableEnemy.OnEntityClick += (pressed) => { _clickablePlayer.Pressed = false; };

            _clickablePlayer.OnEntityClick += (pressed) => { _playerButtons.SetActive(pressed); };
            // Runs after the handler above, because delegates fire in subscription order. Example:
            // deselecting the player hides playerButtons, so an open inventory closes; selecting
            // keeps it open only if it already was.
            _clickablePlayer.OnEntityClick += (pressed) => { _entitiesInventoryView.gameObject.SetActive(_entitiesInventoryView.gameObject.activeSelf && _playerButtons.activeSelf); };
            _clickablePlayer.OnEntityClick += (pressed) => { _enemyStatsPanel.SetActive(false); };
            _clickablePlayer.OnEntityClick += (pressed) => { _clickableEnemy.Pressed = false; };

            // Pressed true shows the player's inventory half and false shows the enemy's.
            _clickablePlayer.OnEntityClick += (pressed) => { SwitchInventory(pressed); };


            // Opening the inventory from the button forces the player selected and shows the
            // player's half of the inventory; the enemy's button does the same for the enemy.
            _playerInventoryButton.OnButtonPressed += () => 
            {
                _clickablePlayer.Pressed = true;
                _clickableEnemy.Pressed = false;

                SwitchInventory(true);
            };

            _enemyInventoryButton.OnButtonPressed += () => 
            {
                _clickablePlayer.Pressed = false;
                _clickableEnemy.Pressed = true;

                SwitchInventory(false);
            };

            // Selects the enemy without touching the inventory halves.
            _enemyStatsButton.OnButtonPressed += () => 
            {
                _clickablePlayer.Pressed = false;
                _clickableEnemy.Pressed = true;
            };

            // PanelsCloser's delegate is static, so this handler stays subscribed beyond this
            // instance and ignores its argument, always closing the inventory.
            PanelsCloser.OnClosePanelClick += (show) => {

                _entitiesInventoryView.gameObject.SetActive(false);
            };
        }

        /// <summary>
        /// OnEntityClick is a field delegate on the shared enemy component, so this fires every
        /// handler on it, including ones added by SetUp on another instance. It does nothing if
        /// none are attached.
        /// </summary>
        public void SwitchEnemyInteraction(bool clickable)
        {
            _clickableEnemy.OnEntityClick?.Invoke(clickable);
        }

        /// <summary>
        /// Keeps exactly one half active: true shows the player inventory and false shows the
        /// enemy's.
        /// </summary>
        void SwitchInventory(bool player)
        {
            _entitiesInventoryView.PlayerInventoryView.gameObject.SetActive(player);
            _entitiesInventoryView.EnemyInventoryView.gameObject.SetActive(!player);
        }
    }
}
