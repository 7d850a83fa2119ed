/*
 * Fills a row of reward views with per-day gold and trophy totals from two date-keyed stat
 * dictionaries, placing the newest day in the last view and working backwards. Activate first
 * finds the date span covered by the two series, then steps one day at a time from its end to its
 * start and writes a view for each day that either series holds. SetUpperCase formats the gold
 * label and GetTrophiesPerHour writes a separate rate line.
 */
using Data;
using System;
using System.Linq;
using TMPro;
using UnityEngine;

namespace Core
{
    public class RewardStatsActivator
    {
        private Models.RewardsModel _rewardsModel;
        public RewardStatsActivator()
        {
        }
        public void Activate(RewardStatView[] rewardStatViews, Models.StatInfoModel goldModel, Models.StatInfoModel trophuModel)
        {
            // Nothing is shown unless both series are present, and each must hold at least one
            // entry, because ElementAt(0) throws on an empty collection.
            if (goldModel.stat != null && trophuModel.stat != null)
            {
                DateTime startDate = DateTime.Now;
                DateTime endDate = DateTime.Now;
                int startIndex = rewardStatViews.Length - 1;
                if (goldModel.stat == null && trophuModel.stat == null)
                {
                    return;
                }
                if (goldModel.stat == null)
                {
                    startDate = trophuModel.stat.ElementAt(0).Key;
                    endDate = trophuModel.stat.ElementAt(trophuModel.stat.Count - 1).Key;
                }
                else if (trophuModel.stat == null)
                {
                    startDate = goldModel.stat.ElementAt(0).Key;
                    endDate = goldModel.stat.ElementAt(goldModel.stat.Count - 1).Key;
                }
                else
                {
                    // Starts at the earlier first key and ends at the later last key, so every
                    // day of either series is listed.
                    startDate = (goldModel.stat.ElementAt(0).Key.Date >= trophuModel.stat.ElementAt(0).Key.Date) ? trophuModel.stat.ElementAt(0).Key : goldModel.stat.ElementAt(0).Key;
                    // First and last keys are read by enumeration position, so each series must
                    // enumerate oldest to newest for the span to come out right.
                    endDate = (goldModel.stat.ElementAt(goldModel.stat.Count - 1).Key.Date >= trophuModel.stat.ElementAt(trophuModel.stat.Count - 1).Key.Date) ? goldModel.stat.ElementAt(goldModel.stat.Count - 1).Key : trophuModel.stat.ElementAt(trophuModel.stat.Count - 1).Key;
                }
                int endYear = endDate.Year;
                int endMonth = endDate.Month;
                int endDay = endDate.Day;
                if (endMonth > startDate.Month)
                {
                    endDay = DateTime.DaysInMonth(endYear, endMonth - 1 > 0 ? endMonth - 1 : 12);
                }
                if (endDay - startDate.Day > 0)
                {
                    startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);
                }
                // Days are matched by exact dictionary key, so keys must keep the same time of day
                // as endDate for ContainsKey to hit. endDate walks back from the newest day.
                for (; endDate >= startDate; endDate = endDate.AddDays(-1))
                {
                    int gold = 0;
                    int trophies = 0;
                    // A day present in only one series shows 0 for the other.
                    if (goldModel.stat.ContainsKey(endDate))
                    {
                        gold = (int)goldModel.stat[endDate].daily;
                    }
                    if (trophuModel.stat.ContainsKey(endDate))
                    {
                        // Trophy changes are shown as absolute values, so a loss of 7 displays as
                        // 7.
                        trophies = Mathf.Abs((int)trophuModel.stat[endDate].daily);
                    }
                    // Views fill from the last index down; once all are used, older days are
                    // skipped.
                    if ((trophuModel.stat.ContainsKey(endDate) || goldModel.stat.ContainsKey(endDate)) && startIndex >= 0)
                    {
                        rewardStatViews[startIndex].gameObject.SetActive(true);
                        // ToShortDateString follows the current culture's date format.
                        rewardStatViews[startIndex].DateText.text = endDate.ToShortDateString();
                        rewardStatViews[startIndex].RewardText.text = $"Trophies: {trophies} \n<color=#EBAB55>{SetUpperCase(GameConstants.PIASTRS)}: {gold}</color>";
                        startIndex--;
                    }
                }
            }
        }

        private static string SetUpperCase(string resourceName)
        {
            // Capitalises only the first character; an empty name would throw in Substring(0, 1).
            return resourceName.Substring(0, 1).ToUpper() + resourceName.Substring(1);
        }

        public void GetTrophiesPerHour(TMP_Text text, float trophyPerHour)
        {
            // Writes the rate as given, with no rounding or formatting.
            text.text = $"<b>Trophies per hour:</b> {trophyPerHour} ";
        }
    }
}
