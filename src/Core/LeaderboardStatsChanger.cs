/*
 * Fills a 15-row leaderboard table from a LeaderboardModel. The upper rows show the top list, and
 * the lower rows show the player's neighbourhood, set apart by "..." rows, with the player's row
 * bold and highlighted. Where the split falls depends on whether the player is last (no next),
 * first (no prev) or in between. SetTextsValues removes every highlight first, then writes the
 * neighbour rows, then the top rows.
 */
using Models;
using TMPro;

namespace Core
{
    public class LeaderboardStatsChanger : IChangeLeaderboard
    {
        private LeaderboardResources _leaderboardResources;
        private LeaderboardModel _leaderboardModel;

        public LeaderboardStatsChanger(LeaderboardResources leaderboardResources, LeaderboardModel leaderboardModel)
        {
            _leaderboardResources = leaderboardResources;
            _leaderboardModel = leaderboardModel;
        }

        public void SetTextsValues()
        {
            // 15 is the row count, so TextStatsViews needs at least 15 entries. All rows are
            // unhighlighted first because the player's row moves between updates. The value then
            // becomes the number of top rows.
            int activeTextsAmount = 15;

            for (int i = 0; i < activeTextsAmount; i++)
            {
                HighLightPlayer(i, false);
            }

            // Player is last: the top list fills rows 0-11, and SetLastPlayerView writes "..." at
            // 12, prev at 13 and the player at 14.
            if (_leaderboardModel.current != null && _leaderboardModel.next == null) // проверка на последнего
            {
                activeTextsAmount = 12;

                SetLastPlayerView(activeTextsAmount);
            }
            else if (_leaderboardModel.current != null && _leaderboardModel.next != null &&
                     _leaderboardModel.prev == null) // проверка на первого
            {
                activeTextsAmount = 11;
                // Player is first, so there is no prev: rows 11–12 get "..." and the player.
                SetTextsValue(activeTextsAmount, _leaderboardModel.current, "...");
                SetTextsValue(activeTextsAmount + 1, _leaderboardModel.current);
                HighLightPlayer(activeTextsAmount + 1, true);

                // Row 13 gets next and row 14 "...". The player therefore sits at 12, before next.
                SetTextsValue(13, _leaderboardModel.next);
                SetTextsValue(14, _leaderboardModel.current, "...");
            }
            else if (_leaderboardModel.current != null)
            {
                // Player is in the middle: the top list fills rows 0-9, rows 10-12 get "...", prev
                // and the player, and rows 13-14 get next and "...". With no current at all, the
                // count stays 15 and every row shows top entries.
                activeTextsAmount = 10;

                SetLastPlayerView(activeTextsAmount);
                SetTextsValue(13, _leaderboardModel.next);
                SetTextsValue(14, _leaderboardModel.current, "...");
            }

            for (int i = 0; i < activeTextsAmount; i++)
            {
                // Rows past the end of the top list get a new TopModel, so they show its default
                // values. A top entry with current set is highlighted.
                TopModel top = _leaderboardModel.top.Length > i ? 
                    _leaderboardModel.top[i] : new TopModel();
                HighLightPlayer(i, top.current);
                SetTextsValue(i, top);
            }
        }
        /// <summary>
        /// Writes "...", prev and the player into three rows in a row, starting at the given index,
        /// and highlights the player's row. It is used for both the last-place case and the middle
        /// case.
        /// </summary>
        private void SetLastPlayerView(int activeTextsAmount)
        {
            int positionForPlayer = activeTextsAmount;
            TopModel player = _leaderboardModel.current;

            SetTextsValue(positionForPlayer, player, "...");
            SetTextsValue(positionForPlayer + 1, _leaderboardModel.prev);
            SetTextsValue(positionForPlayer + 2, player);
            HighLightPlayer(positionForPlayer + 2, true);
        }
        private void HighLightPlayer(int number, bool highlight)
        {
            if (highlight)
            {
                MakeTextBold(_leaderboardResources.TextStatsViews[number].PositionsTexts);
                MakeTextBold(_leaderboardResources.TextStatsViews[number].NicknamesTexts);
                MakeTextBold(_leaderboardResources.TextStatsViews[number].PointsTexts);
            }
            else
            {
                MakeTextNormal(_leaderboardResources.TextStatsViews[number].PositionsTexts);
                MakeTextNormal(_leaderboardResources.TextStatsViews[number].NicknamesTexts);
                MakeTextNormal(_leaderboardResources.TextStatsViews[number].PointsTexts);
            }
            _leaderboardResources.TextStatsViews[number].HighLight.SetActive(highlight);
        }
        /// <summary>
        /// When otherText is given, all three cells get it and leaderstat is not read.
        /// </summary>
        private void SetTextsValue(int i, ILeaderStats leaderstat, string otherText = null)
        {
            if (otherText == null)
            {
                _leaderboardResources.TextStatsViews[i].PositionsTexts.text = leaderstat.pos.ToString();
                _leaderboardResources.TextStatsViews[i].NicknamesTexts.text = leaderstat.shipname;
                _leaderboardResources.TextStatsViews[i].PointsTexts.text = leaderstat.points.ToString();
            }
            else
            {
                _leaderboardResources.TextStatsViews[i].PositionsTexts.text = otherText;
                _leaderboardResources.TextStatsViews[i].NicknamesTexts.text = otherText;
                _leaderboardResources.TextStatsViews[i].PointsTexts.text = otherText;
            }
        }
        private void MakeTextBold(TMP_Text text)
        {
            text.fontStyle = FontStyles.Bold;
        }
        private void MakeTextNormal(TMP_Text text)
        {
            text.fontStyle = FontStyles.Normal;
        }
    }
}
