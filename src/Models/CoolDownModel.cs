/*
 * Cooldown values for repair and volley shot, held in private fields that start at zero.
 */
using UnityEngine;

namespace Models
{
    public class CoolDownModel
    {
        private int _repair;
        private int _volleyShot;
        public int repair { get => _repair; set=>_repair=value;}
        public int VOLLEY_SHOT { get=>_volleyShot; set=>_volleyShot=value; }
    }
}
