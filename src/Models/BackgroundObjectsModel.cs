/*
 * Holds scene references used for background rendering: objects grouped by
 * BackgroundObjectsVariants, a background object, star sprite renderers and a milestone object.
 * Only the dictionary starts non-null; the other references stay null until assigned.
 */
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace Models
{
    public class BackgroundObjectsModel
    {
        private Dictionary<BackgroundObjectsVariants, List<GameObject>> _backgroundsObjects = new Dictionary<BackgroundObjectsVariants, List<GameObject>>() ;
        private GameObject _background;
        private SpriteRenderer[] _stars;
        private GameObject _milestone;

        public Dictionary<BackgroundObjectsVariants, List<GameObject>> BackgroundsObjects { get => _backgroundsObjects; set=>_backgroundsObjects=value; }

        public GameObject Milestone { get => _milestone; set=>_milestone=value; }

        public GameObject Background { get => _background; set=>_background=value; }
        public SpriteRenderer[] Stars { get => _stars; set => _stars = value; }
    }
}
