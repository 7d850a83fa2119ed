/*
 * Float count and hour with resource stats keyed by date. The dictionary starts empty, so stat is
 * non-null unless set to null.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    [Serializable]
    public class StatInfoModel
    {
        private Dictionary<DateTime, ResourceStatModel> _stat = new Dictionary<DateTime, ResourceStatModel>();

        public float count { get; set; }
        public float hour { get; set; }
        public Dictionary<DateTime, ResourceStatModel> stat { get => _stat; set => _stat = value; }
    }
}
