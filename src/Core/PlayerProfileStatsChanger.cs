/*
 * Writes the ship, NFT and captain stats into the profile panel and works out a power rating that
 * it stores back into game data. A stat that arrives as -1 counts as unchanged: its text is left
 * alone, and the power sum reuses its last non -1 value. The captain model comes from the latest
 * non-null call, and no totals are shown until one has arrived.
 */
using Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class PlayerProfileStatsChanger : IChangeProfile
    {
        private PlayerStatsPanelView _playerProfileView;
        private readonly ILoadGameData _loadGameData;
        private CaptainModel _captainModel;
        /// <summary>
        /// Slots in LastSent order: hp, def, max atk, acc, man, spd. Each starts at 0 until a value
        /// is sent.
        /// </summary>
        private readonly int[] _lastSentStats = new int[6];

        /// <summary>
        /// Both SetProfileStats (when it computes power) and SetRepairCost (when repair is present)
        /// call loadGameData, so it must be supplied for them.
        /// </summary>
        public PlayerProfileStatsChanger(PlayerStatsPanelView playerProfileView, ILoadGameData loadGameData = null)
        {
            _playerProfileView = playerProfileView;
            _loadGameData = loadGameData;
        }

        public void ChangeNFTStats(int hp, int def, int power, int spd, int mob, int atk, int acc)
        {
            _playerProfileView.HPStat.NftStat.text = hp.ToString();
            _playerProfileView.DefStat.NftStat.text = def.ToString();
            _playerProfileView.PowerStat.NftStat.text = power.ToString();
            _playerProfileView.SpeedStat.NftStat.text = spd.ToString();
            _playerProfileView.ManeuverabilityStat.NftStat.text = mob.ToString();
            _playerProfileView.AttackStat.NftStat.text = atk.ToString();
            _playerProfileView.AccuracyStat.NftStat.text = acc.ToString();
        }
        public void ChangeCapitanStats(float mob, float atk, float acc, float power)
        {
            _playerProfileView.ManeuverabilityStat.CapitanStat.text = mob.ToString();
            _playerProfileView.PowerStat.CapitanStat.text = power.ToString();
            _playerProfileView.AttackStat.CapitanStat.text = atk.ToString();
            _playerProfileView.AccuracyStat.CapitanStat.text = acc.ToString();
        }
        public void SetPlayerName(string name)
        {
            _playerProfileView.NameText.text = name;
        }
        public void SetProfileStats(CaptainModel capitanModel, PlayerStatsModel playerStatsModel)
        {
            // A null model keeps the earlier captain.
            if (capitanModel != null) { _captainModel = capitanModel; }
            if (_captainModel != null)
            {
                TryChangePlayerStat(playerStatsModel.max_hp, _playerProfileView.HPStat);
                TryChangePlayerStat(playerStatsModel.max_def, _playerProfileView.DefStat);
                TryChangePlayerStat(playerStatsModel.spd, _playerProfileView.SpeedStat);
                // Captain acc and man are cut to int before being added. For example, acc 10 with
                // a captain acc of 2.7 shows 12.
                TryChangePlayerCapStat(playerStatsModel.acc, (int)_captainModel.acc, _playerProfileView.AccuracyStat);
                TryChangePlayerCapStat(playerStatsModel.man, (int)_captainModel.man, _playerProfileView.ManeuverabilityStat);
                // The captain atk is added as it is in this text, while the power sum below cuts
                // it to int.
                if (playerStatsModel.min_atk != -1)
                {
                    _playerProfileView.AttackStat.TotalStat.text = string.Format("{0} - {1}",
                        playerStatsModel.min_atk + _captainModel.atk,
                        playerStatsModel.max_atk + _captainModel.atk);
                }
                if (playerStatsModel.max_hp != -1)
                {
                    // Power uses maximum attack plus captain bonuses, with captain values
                    // truncated to int. A stat left at -1 counts with its last sent value.
                    int power = (int)PowerCalculator.GetPower(
                        LastSent(0, playerStatsModel.max_hp),
                        LastSent(1, playerStatsModel.max_def),
                        LastSent(2, playerStatsModel.max_atk) + (int)_captainModel.atk,
                        LastSent(3, playerStatsModel.acc) + (int)_captainModel.acc,
                        LastSent(4, playerStatsModel.man) + (int)_captainModel.man,
                        LastSent(5, playerStatsModel.spd));
                    _playerProfileView.PowerStat.TotalStat.text = power.ToString("0");
                    _loadGameData.SetPlayerPower(power);
                }
            }
        }
        public void SetRepairCost(PlayerStatsModel playerStatsModel)
        {
            if (playerStatsModel.repair != null)
            {
                _loadGameData.SetRepairCost(playerStatsModel.repair);
            }
        }

        private void TryChangePlayerCapStat(int playerStat, int capStat, PlayerStatView statView)
        {
            if (playerStat != -1)
            {
                statView.TotalStat.text = (playerStat + capStat).ToString("0");
            }
        }
        /// <summary>
        /// Stores and returns a stat that is not -1, and otherwise returns the stored one. For
        /// example, def -1 after an earlier 40 gives 40.
        /// </summary>
        private int LastSent(int index, int stat) => stat != -1 ? _lastSentStats[index] = stat : _lastSentStats[index];

        private void TryChangePlayerStat(int stat, PlayerStatView statView)
        {
            if (stat != -1)
            {
                statView.TotalStat.text = stat.ToString("0");
            }
        }
    }
}
