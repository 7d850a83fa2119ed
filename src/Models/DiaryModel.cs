/*
 * Four diary logs, each mapping a timestamp to a text entry. Two entries with exactly the same
 * time cannot coexist in one map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Models
{
    public class DiaryModel
    {
        public Dictionary<DateTime, string> pvp { get; set; }
        public Dictionary<DateTime, string> pve { get; set; }
        public Dictionary<DateTime, string> dead { get; set; }
        public Dictionary<DateTime, string> fin { get; set; }
    }
}
