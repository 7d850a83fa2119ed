/*
 * Holds a background's root object, its star sprite renderers, a milestone object and a lookup of
 * moveable objects by background object variant. The lookup starts empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class BackgroundResources : MonoBehaviour
    {
        public GameObject Background
        {
            get { return background; }
        }

        public SpriteRenderer[] Stars
        {
            get { return stars; }
        }

        [SerializeField] private GameObject background;
        [SerializeField] private SpriteRenderer[] stars;

        public GameObject MilestoneObject;
        
        public Dictionary<Data.BackgroundObjectsVariants, List<MoveableObject>> MoveableObjects = new Dictionary<Data.BackgroundObjectsVariants, List<MoveableObject>>();
    }
}
