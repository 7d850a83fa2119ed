/*
 * Shows coins from CoinsStorage.Coins one per call, using _coinNumber as the index of the next
 * coin to reveal.
 */
using UnityEngine;

namespace Core
{
    public class CoinsShower
    {
        private CoinsStorage _coinsStorage;
        private int _coinNumber;

        public CoinsShower(CoinsStorage coinsStorage)
        {
            _coinsStorage = coinsStorage;
        }

        public void ShowCoin()
        {
            // Hides the coin after the one being shown, if it exists and is active.
            if (_coinNumber + 1 < _coinsStorage.Coins.Length)
            {
                if (_coinsStorage.Coins[_coinNumber + 1].gameObject.activeSelf)
                {
                    _coinsStorage.Coins[_coinNumber + 1].gameObject.SetActive(false);
                }
            }

            _coinsStorage.Coins[_coinNumber].gameObject.SetActive(true);
            _coinNumber++;

            // After the last coin the index wraps to 0 and coin 0 is hidden. With three coins the
            // calls show 0, 1 and 2, then the next call shows 0 again and hides 1.
            if(_coinNumber >= _coinsStorage.Coins.Length)
            {
                _coinNumber = 0;
                _coinsStorage.Coins[_coinNumber].gameObject.SetActive(false);
            }
        }
    }
}
