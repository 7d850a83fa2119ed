using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер отвечающий за работу панели лидербоарда или панели мертвеца. Открывает эту панель
    /// </summary>
    public class LeaderboardController : IUIController
    {
        /// <summary>
        /// Ресурсы панели лидербоарда, которые будут меняться
        /// </summary>
        private LeaderboardResources _leaderboardResources;
        /// <summary>
        /// Командует изменением данных панели с выбором нужной страницы
        /// </summary>
        private LeaderBoardChanger _leaderBoardChanger;

        public LeaderboardController(LeaderboardResources leaderboardResources, LeaderBoardChanger leaderBoardChanger)
        {
            _leaderboardResources = leaderboardResources;
            _leaderBoardChanger = leaderBoardChanger;      
        }

        /// <summary>
        /// Устанавливает кнопке действие для обновления данных панели после открытия
        /// </summary>
        /// <param name="buttonView"></param>
        public void SetUpButtonDependencies(AButtonView buttonView)
        {
            // Adds to the button's handlers without clearing, so each call adds one more refresh.
            buttonView.OnButtonPressed += _leaderBoardChanger.RefreshLeaderBoardStats;
        }

        /// <summary>
        /// Инициализирует данные панели, если панель открыта, обновляет их при получении сообщения с сервера
        /// </summary>
        public void SetUp()
        {
            _leaderBoardChanger.SetButtons();

            // Every server message refreshes the leaderboard, but only while its panel is open.
            JSMessageReceiver.OnMessageReceive += () =>
            {
                if(_leaderboardResources.LeaderboardPanel.activeSelf == true)
                {
                    _leaderBoardChanger.RefreshLeaderBoardStats();
                }
            };

            PanelButtonsSetUpper panelButtonsSetUpper = new PanelButtonsSetUpper(_leaderboardResources.ButtonsPageViews);

            // Page buttons get no extra callback.
            panelButtonsSetUpper.SetUpPanelButtons(null);
        }
    }
}
