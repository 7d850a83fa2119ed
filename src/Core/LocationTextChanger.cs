/*
 * Maps dock ids and encounter or PvP keys to the location names shown to the player, and falls
 * back to "Outer space" for any key not in the table.
 */
using System.Collections.Generic;

namespace Core
{
    public class LocationTextChanger
    {
        /// <summary>
        /// Keys match case-sensitively, so "ENCOUNTER" and "pve" are separate entries that give the
        /// same name. Some docks also share a name.
        /// </summary>
        Dictionary<string, string> docks = new Dictionary<string, string>() {
            {"dock00", "Tortuga" },
            {"dock01", "Refuge Tortuga" },
            {"dock02", "Refuge Tree" },
            {"dock03", "Solar Tree" },
            {"dock04", "Refuge Tree" },
            {"dock05", "Refuge Titan" },
            {"dock06", "Hand of Titan" },
            {"dock07", "Refuge Titan" },
            {"dock08", "Refuge Egg" },
            {"dock09", "Harbor Egg" },
            {"PVP_INCOMING", "PvP: defend" },
            {"PVP_ASSAULT", "PvP: attack" },
            {"ENCOUNTER", "PVE" },
            {"pve", "PVE" },
            {"pvp_attack", "PvP: attack" },
            {"pvp_defend", "PvP: defend" },
        };
        public string GetName(string dockNumber = "")
        {
            // Dictionary lookups throw on a null key, so the argument must not be null.
            if (!docks.ContainsKey(dockNumber)) { return "Outer space"; }
            return docks[dockNumber];
        }
    }
}
