/*
 * Groups the card array with an image path prefix and a map from level keys to slot counts.
 * NFTObjectModel pairs one card model with its view, and NFTSlotsModel gives artifact and stash
 * slot numbers.
 */
using Core.Controllers;
using System.Collections.Generic;
using Core;
using Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Models
{
    public class NFTCardsModel
    {
        private string _img_path = "img/nft/th/";

        public string img_path { get => _img_path; set=>_img_path=value; }

        public Dictionary<string, NFTSlotsModel> levels { get; set; }
        public NFTCardModel[] cards { get; set; }

    }

    public class NFTObjectModel
    {
        public NFTCardModel nFTCardModel { get; set; }
        public NFTCardView nFTCardView { get; set; }
    }

    public class NFTSlotsModel
    {
        public int af_slots { get; set; }
        public int stash_slots { get; set; }
    }
    
}
