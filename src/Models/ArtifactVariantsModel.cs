/*
 * Holds two artifact lists, free and block, and sets both to empty lists in the constructor so a
 * fresh instance has no null list.
 */
using System.Collections.Generic;
using Core.Controllers;

namespace Models
{
    public class ArtifactVariantsModel
    {
        public List<ArtifactModel> free { get; set; }
        public List<ArtifactModel> block { get; set; }
        
        public ArtifactVariantsModel()
        {
            free = free??new List<ArtifactModel>();
            block= block??new List<ArtifactModel>();
        }
    }
}
