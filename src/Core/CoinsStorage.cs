/*
 * Holds the coin objects and a plain counter of active coins. The counter starts at 0, and other
 * code reads and writes it; nothing here keeps it in step with the coins.
 */
using UnityEngine;

namespace Core
{
    public class CoinsStorage : MonoBehaviour
    {
        [SerializeField] private ClickableCoin[] coins;
        public ClickableCoin[] Coins => coins;
        private int actiteCoins = 0;

        public int ActiteCoins
        {
            get => actiteCoins;
            set => actiteCoins = value;
        }
    }
}
