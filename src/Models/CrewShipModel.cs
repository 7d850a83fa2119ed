/*
 * CrewShipModel has no members. CrewSlotInfoModel carries slot counts, with totals and empty
 * counts for both active slots and all slots, plus prices and caps.
 */
using Core.Controllers;
using Models;
using UnityEngine;

namespace Models
{
    public class CrewShipModel
    {
    }

    public class CrewSlotInfoModel
    {
        public int activeEmpty { get; set; }
        public int active { get; set; }
        public int totalEmpty { get; set; }
        public int total { get; set; }
        public int cost_slot { get; set; }
        public int cost_slot_active { get; set; }
        public int max_slots { get; set; }
        public int max_active_slots { get; set; }
    }
}
