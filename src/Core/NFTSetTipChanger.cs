/*
 * Shows an NFT tip when a card dated later than the last seen time arrives. Outside the dock the
 * regular tip appears at once. The dock tip appears on the next call in the "dock" zone, which
 * also clears the pending flag. _dataUpdateTime starts at game start and moves forward to the
 * newest card date, so each card triggers only once.
 */
using System;
using Models;

namespace Core
{
    public class NFTSetTipChanger
    {
        private NFTTipView _nftTip;
        private DateTime _dataUpdateTime;
        /// <summary>
        /// Outlives a single call: it is set whenever new cards arrive and cleared only once the
        /// dock tip has been shown.
        /// </summary>
        private bool _hasNewNFT;

        public NFTSetTipChanger(NFTTipView nftTip, DateTime gameStartTime)
        {
            _nftTip = nftTip;
            _dataUpdateTime = gameStartTime;
        }
        public void TryShowTip(string zone, NFTCardModel[] cards)
        {
            bool hasNewNFT = false;

            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i].date > _dataUpdateTime)
                {
                    _dataUpdateTime = cards[i].date;
                    hasNewNFT = true;
                    _hasNewNFT = true;
                }
            }

            if (hasNewNFT && zone != "dock") 
            {
                _nftTip.RegularTip.SetActive(true);
                _nftTip.DockTip.SetActive(false);
                return; 
            }
            else if (_hasNewNFT && zone == "dock")
            {
                _nftTip.DockTip.SetActive(true);
                _nftTip.RegularTip.SetActive(false); 
                _hasNewNFT = false;
            }
        }

        public void SetEquipButtonAction(Action action)
        {
            // Clearing first replaces any earlier handler, so only the latest action runs.
            _nftTip.EquipNFTButton.OnButtonPressed = null;
            _nftTip.EquipNFTButton.OnButtonPressed += action;
        }
    }
}
