/*
 * Holds a single integer trophy count.
 */
using System;

namespace Models
{
    [Serializable]
    public class TrophyModel
    {
        public int trophy { get; set; }
    }
}
