/*
 * Holds a player's stats from server responses. Every numeric property wraps a private field
 * marked SerializeField, so Unity's serializer handles these values while the public properties
 * carry the same data.
 */
using System;
using UnityEngine;

namespace Models
{
    [Serializable]
    public class PlayerStatsModel
    {
        /// <summary>
        /// Every stat starts at -1, so a stat still at -1 was not filled by incoming data unless
        /// that data held -1 itself.
        /// </summary>
        [SerializeField]
        private int _max_hp = -1;
        [SerializeField]
        private int _max_def = -1;
        [SerializeField]
        private int _min_atk = -1;
        [SerializeField]
        private int _max_atk = -1;
        [SerializeField]
        private int _acc = -1;
        [SerializeField]
        private int _man = -1;
        [SerializeField]
        private int _spd = -1;
        [SerializeField]
        private float _gold = -1;
        [SerializeField]
        private float _trophy = -1;
        [SerializeField]
        private int _max_res = -1;
        [SerializeField]
        private int _res = -1;
        [SerializeField]
        private int _hp = -1;
        [SerializeField]
        private int _def = -1;
        [SerializeField]
        private int _skin = -1;
        [SerializeField]
        private int _dir = -1;
        [SerializeField]
        private int _level = -1;

        public int max_hp { get => _max_hp; set => _max_hp = value; }
        /// <summary>
        /// repair is the only auto-property here, so Unity does not serialize it, and it stays null
        /// until assigned.
        /// </summary>
        public RepairModel repair { get; set; }
        public int max_def { get => _max_def; set => _max_def = value; }
        public int min_atk { get => _min_atk; set => _min_atk = value; }
        public int max_atk { get => _max_atk; set => _max_atk = value; }
        public int acc { get => _acc; set => _acc = value; }
        public int man { get => _man; set => _man = value; }
        public int spd { get => _spd; set => _spd = value; }
        public float gold { get => _gold; set => _gold = value; }
        public float trophy { get => _trophy; set => _trophy = value; }
        public int max_res { get => _max_res; set => _max_res = value; }
        public int res { get => _res; set => _res = value; }
        public int hp { get => _hp; set => _hp = value; }
        public int def { get => _def; set => _def = value; }
        public int skin { get => _skin; set => _skin = value; }
        public int level { get => _level; set => _level = value; }
    }
}
