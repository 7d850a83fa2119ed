/*
 * Float daily, repair and game values, stored per date in StatInfoModel.
 */
using System;

namespace Models
{
    [Serializable]
    public class ResourceStatModel
    {
        public float daily { get; set; }
        public float repair { get; set; }
        public float game { get; set; }
    }
}
