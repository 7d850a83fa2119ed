/*
 * Keeps artifact info models in a dictionary keyed by integer id and exposes that dictionary
 * directly, so loaders can add entries to it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    public class ArtifactsInfoStorage
    {
        private Dictionary<int, StaticArtifactInfoModel> _artifactsInfo;
        public Dictionary<int, StaticArtifactInfoModel> ArtefictsInfo => _artifactsInfo;

        public ArtifactsInfoStorage()
        {
            // Starts with an empty model under key 0, so a later Add with id 0 throws.
            _artifactsInfo = new Dictionary<int, StaticArtifactInfoModel>()
            {
                {0, new StaticArtifactInfoModel()}
            };
        }

    }
}
