/*
 * Cycles the player's ship skin with the next and previous buttons, wrapping between 0 and the
 * player's max level. Each press first runs PrepareData to sync the cached max level and index
 * from game data, then steps the index. SetSkin then stores the index back as the current level
 * and updates the ship views and the skin counter.
 */
using UnityEngine;

namespace Core.Controllers
{
    public class ButtonChangeShipController 
    {
        private int _currentSkinNumber = -1;
        private PlayerStatsPanelView _view;
        private PlayerShipViewChanger _viewChanger;
        private int _maxLevel;

        private IProvideGameData _provider;
        private ILoadGameData _loader;

        private bool _setupped;

        public ButtonChangeShipController(PlayerStatsPanelView view, IResourcesStorageProvider storageProvider)
        {
            _provider = new GameDataProvider(storageProvider.GetResourcesStorage.GameData);
            _loader = new GameDataLoader(storageProvider.GetResourcesStorage.GameData);
            _view = view;
            _viewChanger = new PlayerShipViewChanger(storageProvider);

            _view.NextButton.onClick.AddListener(SetNextShipView);
            _view.PreviousButton.onClick.AddListener(SetPreviousShipView);
        }

        private void SetNextShipView()
        {
            PrepareData();

            // Wraps forward. Example: with max 3, index 3 becomes 0 and index 1 becomes 2. The
            // next line lifts any negative result to 0.
            _currentSkinNumber = _currentSkinNumber >= _maxLevel ? 0 : _currentSkinNumber + 1;
            _currentSkinNumber = _currentSkinNumber < 0 ? 0 : _currentSkinNumber;
            SetSkin();
        }

        private void SetPreviousShipView()
        {
            PrepareData();

            // Wraps backward. Example: with max 3, index 0 becomes 3. The next line keeps the
            // result at 0 when the max level is negative.
            _currentSkinNumber = _currentSkinNumber <= 0 ? _maxLevel : _currentSkinNumber - 1;
            _currentSkinNumber = _currentSkinNumber < 0 ? 0 : _currentSkinNumber;
            SetSkin();
        }

        private void PrepareData()
        {
            if (_maxLevel != _provider.GetPlayerMaxLevel)
            {
                _maxLevel = _provider.GetPlayerMaxLevel;
            }

            if (_currentSkinNumber == -1)
            {
                _currentSkinNumber = _provider.GetPlayerCurrentLevel;
            }

            // The index always ends equal to the stored current level, so a level changed
            // elsewhere is the starting point of the next step.
            if(_currentSkinNumber != _provider.GetPlayerCurrentLevel)
            {
                _currentSkinNumber = _provider.GetPlayerCurrentLevel;
            }
        }

        private void SetSkin()
        {
            _loader.SetPlayerCurrentLevel(_currentSkinNumber);
            _viewChanger.ChangeView(_currentSkinNumber);
            _viewChanger.ChangeUIShipView(_currentSkinNumber, _view.PlayerShip);
            // maxLevel + 1 is passed because levels run from 0 to maxLevel.
            _viewChanger.ChangeChosedSkinNumber(_currentSkinNumber, _maxLevel + 1, _view.SkinNumberText);
        }
    }
}
