/*
 * A previous name and a float trophies_earn, read through ResponseModel.retire.
 */
using System;

namespace Models
{
    [Serializable]
    public class RetireModel
    {
        public string prev_name { get; set; }
        public float trophies_earn { get; set; }
    }
}
