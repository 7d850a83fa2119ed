/*
 * Data for one captain with stats, age limits and an update time. age starts at -1 until assigned,
 * while the other numbers start at zero.
 */
using System;
using UnityEngine;

namespace Models
{
    public class CaptainModel
    {
        private float _age = -1;
        public string image { get; set; }
        public string name { get; set; }
        public float acc { get; set; }
        public float atk { get; set; }
        public float man { get; set; }
        public float age { get { return _age; } set { _age = value; } }
        public float max_age { get; set; }
        public float user_id { get; set; }
        
        public int count { get; set;}

        public DateTime updated {get;set;}
    }
}
