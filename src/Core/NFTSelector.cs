/*
 * Returns at most ten cards. It drops those whose on value equals NFTConstants.ACTIVE_STASH and
 * orders the rest by lv from highest down.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    public class NFTSelector
    {
        public List<NFTCardModel> SelectBestNFT(NFTCardModel[] cardModels)
        {
            List<NFTCardModel> cards = cardModels.ToList();

            for (int i = 0; i < cards.Count; i++)
            {
                if (cards[i].on == NFTConstants.ACTIVE_STASH)
                {
                    cards.Remove(cards[i]);
                    // Steps back so that the card shifted into slot i is checked too.
                    i--;
                }
            }

            // List.Sort is unstable, so cards with equal lv may come back in any order.
            cards.Sort((NFTCardModel x, NFTCardModel y) => {
                return y.lv.CompareTo(x.lv);
            });

            while (cards.Count > 10)
            {
                cards.RemoveAt(10);
            }

            return cards;
        }
    }
}
