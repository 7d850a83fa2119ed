/*
 * Writes player stats and hop distances into the HUD texts. The view stats object is fetched again
 * on every call. A value of -1 means "leave this text as it is". ChangeHopView stores the port
 * positions from the last non-null RayModel. The hop helpers read them, so a RayModel must have
 * been passed before the first call with a hop other than -1.
 */
using Data;
using Models;
using UnityEngine;

namespace Core
{
    public class PlayerHudTextChanger : IChangePlayerHUD
    {
        private IPovideHUDResources _povideHUDResources;

        readonly IProvideGameData _provideGameData;

        PlayerViewStats _viewStats;

        RayModel _portPositions;

        const string HOP = "You \n";

        const string NEXT_PORT = "Next port \nin ";
        const string PREV_PORT = "Prev. port \nin ";

        const string HP = "HP: ";
        const string DEF = "Def: ";

        public PlayerHudTextChanger(IPovideHUDResources povideHudResources, IProvideGameData provideGameData)
        {
            _povideHUDResources = povideHudResources;
            _provideGameData = provideGameData;
        }

        public void SetName(string name)
        {
            _viewStats = _povideHUDResources.GetPlayerViewStats();
            _viewStats.PlayerNameText.text = name;
            // Sets the name rect's width to the text's preferred width and keeps its height, so
            // the box fits the name.
            _viewStats.PlayerNameText.rectTransform.sizeDelta = new Vector2(_viewStats.PlayerNameText.preferredWidth, _viewStats.PlayerNameText.rectTransform.sizeDelta.y);
        }

        public void RebootHUD(PlayerStatsModel playerStats, float power)
        {
            _viewStats = _povideHUDResources.GetPlayerViewStats();

            if (playerStats.hp != -1)
            {
                // Example: GetValueText("HP: ", 50, 200) yields "HP:  50 (25 %)"; the label's
                // trailing space plus the format's space give two spaces.
                _viewStats.HpText.text = GetValueText(HP, playerStats.hp, _provideGameData.GetPlayerMaxHP);
            }

            if (playerStats.def != -1)
            {
                _viewStats.DefText.text = GetValueText(DEF, playerStats.def, _provideGameData.GetPlayerMaxDef);
            }

            if (playerStats.res != -1)
            {
                _viewStats.ResourcesText.text = playerStats.res + "/" + _provideGameData.GetPlayerMaxRes;
            }

            _viewStats.PowerText.text = "PWR: " + power.ToString("0");
            // Gold and trophy keep their current text when -1 arrives instead of showing "-1".
            _viewStats.GoldText.text = playerStats.gold != -1f ? playerStats.gold.ToString() : _viewStats.GoldText.text;
            _viewStats.TrophyText.text = playerStats.trophy != -1f ? playerStats.trophy.ToString() : _viewStats.TrophyText.text;
        }

        public void ChangeHopView(int hop, RayModel rayModel = null)
        {
            _viewStats = _povideHUDResources.GetPlayerViewStats();
            if (rayModel != null)
            {
                _portPositions = rayModel;
            }

            if (hop != -1)
            {
                _viewStats.PlayerHopText.text = HOP + hop + "  hop";
                _viewStats.LeftPortHopText.text = PREV_PORT + GetPreviousPortHop(hop) + " hops";
                _viewStats.RightPortHopText.text = NEXT_PORT + GetNextPortHop(hop) + " hops";
            }
        }

        string GetValueText(string valueName, float value, float maxValue)
        {
            return $"{valueName} {value} ({(value * 100 / maxValue).ToString("0")} %)";
        }

        /// <summary>
        /// Example with prev 1000 and next 1500: hop 1200 gives 1200 − 1000 = 200, and hop 1600
        /// (past next) gives 1600 − 1500 = 100. If next is 0 and the hop is under 2000, the hop
        /// itself is used. If prev is 0 and the hop is over 2000, the result is 0. The result is
        /// made positive with Abs.
        /// </summary>
        int GetPreviousPortHop(int currentHop)
        {
            int hop = currentHop - (currentHop > _portPositions.next && _portPositions.next != 0 ? _portPositions.next : _portPositions.prev);
            if (_portPositions.next == 0 && currentHop < 2000)
            {
                hop = currentHop;
            }
            hop = _portPositions.prev == 0 && currentHop > 2000 ? 0 : hop;

            return Mathf.Abs(hop);
        }

        /// <summary>
        /// Example with prev 1000 and next 1500: hop 1200 gives 1500 − 1200 = 300. If next is 0 and
        /// the hop is over 2000, the result is 0.
        /// </summary>
        int GetNextPortHop(int currentHop)
        {
            int hop = (currentHop < _portPositions.next ? _portPositions.next : _portPositions.prev) - currentHop;
            hop = _portPositions.next == 0 && currentHop > 2000 ? 0 : hop;

            return hop;
        }
    }
}
