/*
 * Player artifact data: a slot count that defaults to five, plus the artifact lists.
 */
using Core;
using UnityEngine;

namespace Models
{
    public class ArtifactsModel
    {
        private int _af_slots = 5;
        public int af_slots { get => _af_slots; set => _af_slots = value; }
        public ArtifactVariantsModel artifacts { get; set; }
    }
}
