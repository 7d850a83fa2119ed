/*
 * A serializable container pairing NFT player stats with an array of cards.
 */
using System;

namespace Models
{
    [Serializable]
    public class ProfileModel
    {
        public NFTStatsModel playerStats { get; set; }
        public CardModel[] cards { get; set; }
    }
}
