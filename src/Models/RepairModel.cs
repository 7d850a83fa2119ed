/*
 * Integer gold and res amounts, referenced from PlayerStatsModel.repair.
 */
using System;

namespace Models
{
    [Serializable]
    public class RepairModel
    {        
        public int gold { get; set; }
        public int res { get; set; }        
    }
}
