/*
 * Stash data with defaults, so unset values read as af_slots 1, nft_slots 1 (both strings),
 * slot_price 100 and an empty nft_id.
 */
using System;

namespace Models
{
    [Serializable]
    public class StashArtifactsModel
    {
        private string _af_slots = "1";
        private string _nft_slots = "1";
        private int _slot_price = 100;
        private string _nft_id = "";

        /// <summary>
        /// The backing field is public as well, so it and the artifacts property reach the same
        /// object.
        /// </summary>
        public ArtifactVariantsModel _artifacts = new ArtifactVariantsModel();

        public ArtifactVariantsModel artifacts { get => _artifacts; set => _artifacts = value; }
        public string af_slots { get => _af_slots; set => _af_slots = value; }
        public string nft_slots { get => _nft_slots; set => _nft_slots=value; } 
        public int slot_price { get => _slot_price; set => _slot_price = value; }
        public string nft_id { get => _nft_id; set => _nft_id = value; }
    }
}
