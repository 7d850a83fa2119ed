/*
 * Builds the repair prompt. At full defence it says no repair is needed. Otherwise it offers the
 * resource price when that price is affordable and nonzero, and the gold price if not, which a
 * second pass then swaps for a shortfall notice.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class SetupRepairCostDescription : MonoBehaviour, ISetButtonDescription
    {
        public TMP_Text Label { get; set; }
        public GameData GameData { get; set; }

        public void SetValue()
        {
            // canBuy needs a nonzero resource price no higher than the stock. For example, a
            // resource cost of 0 always falls back to the gold price.
            bool canBuy = GameData.RepairCost.res <= GameData.Resources && GameData.RepairCost.res != 0;
            Label.text = GameData.PlayerMaxDef == GameData.PlayerDef ?
               "The ship does not need repair!":
               "A repair will cost " + (canBuy ?
               $"<b>{GameData.RepairCost.res} resources</b>" :
               $"<b><color=#EBAB55>{GameData.RepairCost.gold} {GameConstants.DOUBLOONS}</color></b>")
               + ". Confirm purchase?";
            // Runs after the first text and replaces the gold offer when gold falls short.
            Label.text = GameData.RepairCost.gold > GameData.Piastrs && !canBuy && GameData.PlayerMaxDef != GameData.PlayerDef ?
                $"A repair would cost <b><color=#EBAB55>{GameData.RepairCost.gold} {GameConstants.DOUBLOONS}</color></b>. Not enough doubloons and resources!" :
                Label.text;
        }
    }
}
