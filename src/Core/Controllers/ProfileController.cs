using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер панели профиля, отправляет выбранный скин на сервер и закрывает панель
    /// </summary>
    public class ProfileController : IUIController
    {
        /// <summary>
        /// Слой панели профиля
        /// </summary>
        private PlayerProfileView _playerProfileView;
        /// <summary>
        /// Базовый класс данных конттроллеров
        /// </summary>
        private readonly IProvideGameData _provideGameData;
        /// <summary>
        /// Текущий скин
        /// </summary>
        private int _skin;
        /// <summary>
        /// Установлены ли зависимости
        /// </summary>
        private bool _setuped;

        public ProfileController(PlayerProfileView playerProfileView, IProvideGameData provideGameData)
        {
            _playerProfileView = playerProfileView;
            _provideGameData = provideGameData;
        }
        /// <summary>
        /// Устанавливает зависимости кнопкам панели, которые отправляют комманду на сервер при нажатии
        /// </summary>
        public void SetUp()
        {
            _playerProfileView.CloseButtonView.OnButtonPressed+= SendCommand;
        }
        /// <summary>
        /// Устанавливает зависимости кнопкам панели, которые отправляют комманду на сервер при нажатии
        /// </summary>
        public void SetUpSkinDependincies()
        {
            // The current value becomes the baseline, so the first SendCommand doesn't send an
            // unchanged skin.
            _skin = _provideGameData.GetPlayerCurrentLevel;

            PanelButtonsSetUpper panelButtonsSetUpper = new PanelButtonsSetUpper(_playerProfileView.PanelButtons.Toggles);

            // Every toggle press goes through SendCommand, which sends only on a real change.
            panelButtonsSetUpper.SetUpPanelButtons((int button, bool activate) =>
            {
                SendCommand();
            });
        }
        /// <summary>
        /// Устанавливает кнопке закрытия действие, которое закрывает панель профиля
        /// </summary>
        public void SetUpButtonDependencies(AButtonView openButtonView)
        {
            _playerProfileView.CloseButtonView.OnButtonPressed += () =>
            {
                _playerProfileView.gameObject.SetActive(false);
            };
        }

        private void SendCommand()
        {
            // Sends only when the value differs from the last one seen and a first call has
            // already set the baseline.
            if(_skin != _provideGameData.GetPlayerCurrentLevel && _setuped == true)
            {
                JSCommandSender.SendCommand("SET SKIN " + _provideGameData.GetPlayerCurrentLevel, true);
            }

            _setuped = true;

            _skin = _provideGameData.GetPlayerCurrentLevel;
        }
    }
}
