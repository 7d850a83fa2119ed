/*
 * The root of the artifacts JSON that WebDataLoader parses, holding the artifact array.
 */
using System;

namespace Models
{
    [Serializable]
    public class StaticArtifactsDataModel
    {
        public ArtifactModel[] artifacts { get; set; }
    }
}
