/*
 * One doubloon offer with a price, base and bonus amounts, and display text.
 */
using UnityEngine;

namespace Models
{
    public class DoubloonsModel
    {
        public int id { get; set; }
        public int price { get; set; }
        public int base_amount { get; set; }
        public int bonus_amount { get; set; }
        public string text { get; set; }
    }
}
