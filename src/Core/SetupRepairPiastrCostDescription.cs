/*
 * Builds the full-repair prompt priced in gold. A repair is needed when defence or HP is below its
 * maximum. The prompt then reads as a purchase offer, or as a shortfall notice when the gold cost
 * exceeds Piastrs.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class SetupRepairPiastrCostDescription : MonoBehaviour, ISetButtonDescription
    {
        public TMP_Text Label { get; set; }
        public GameData GameData { get; set; }

        public void SetValue()
        {
            // Defence and HP must both be at maximum for the no-repair text.
            Label.text = GameData.PlayerMaxDef == GameData.PlayerDef && GameData.PlayerMaxHP == GameData.PlayerHP ? 
                "The ship does not need repair!" :
               $"A full repair will cost <b><color=#EBAB55>{GameData.RepairCost.gold} {GameConstants.DOUBLOONS}</color></b>. Confirm purchase?";
            // Replaces the repair offer whenever gold falls short; the no-repair message stays.
            Label.text = GameData.RepairCost.gold > GameData.Piastrs && (GameData.PlayerMaxDef != GameData.PlayerDef || GameData.PlayerMaxHP != GameData.PlayerHP) ?
               $"A full repair would cost <b><color=#EBAB55>{GameData.RepairCost.gold} {GameConstants.DOUBLOONS}</color></b>. Not enough doubloons!" :
                Label.text;
        }
    }
}
