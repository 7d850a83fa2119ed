/*
 * Shows whose turn it is by toggling the player and enemy turn markers and recolouring the timer
 * fill. The constructor looks up the HUD, enemy HUD and timer prefabs in the resource storage once
 * and keeps only the objects it needs, so those prefabs must already be loaded when it is created.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class TurnShower : IShowTurn
    {
        private GameObject _playerTurnGameObject;
        private GameObject _enemyTurnGameObject;
        private IProvideTimerData _provideTimerData;
        private ColorConvertor _colorConvertor = new ColorConvertor();
        public TurnShower(IResourcesStorageProvider resourcesStorageProvider)
        {
            IPovideHUDResources provideHUDObj = resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.HUD].GetComponent<PlayerHUDResources>();
            IProvideEnemyHUDResources provideEnemyHUDObj = resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.Enemy_HUD].GetComponent<EnemyHUDResources>();
            _playerTurnGameObject = provideHUDObj.GetPlayerViewStats().TurnGameObject;
            _enemyTurnGameObject = provideEnemyHUDObj.GetEnemyViewStats().TurnGameObject;
            _provideTimerData = resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(UIPanelVariants)].Assets[UIPanelVariants.TIMER].GetComponent<IProvideTimerData>();
        }

        public void SwitchTurn(int turn)
        {
            // Turn 0 is the player's; any other value shows the enemy's marker.
            bool isPlayerTurn = turn == 0;
            _playerTurnGameObject.SetActive(isPlayerTurn);
            _enemyTurnGameObject.SetActive(!isPlayerTurn);
            _provideTimerData.TimerFill.color = _colorConvertor.GetColorFromString(isPlayerTurn ? "5DB259" : "B2595E");
        }

        public void DisactivateTurnGameObjects()
        {
            _playerTurnGameObject.SetActive(false);
            _enemyTurnGameObject.SetActive(false);
            // Between turns, the timer fill gets a third colour, different from both turn colours.
            _provideTimerData.TimerFill.color = _colorConvertor.GetColorFromString("B2B2B2");
        }
    }
}
