/*
 * A float cost_mod alongside the artifacts listed in shop_af.
 */
using System;

namespace Models
{
    [Serializable]
    public class ShopArtifactModel
    {
        public float cost_mod { get; set; }
        public ArtifactModel[] shop_af { get; set; }
    }
}
