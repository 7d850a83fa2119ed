/*
 * Holds the doubloon card views assigned in the inspector and exposes them as a read-only array
 * property.
 */
using UnityEngine;

namespace Core
{
    public class BuyDoubloonssView : MonoBehaviour
    {
        [SerializeField] private DoubloonsCardView[] doubloonsCardViews;

        public DoubloonsCardView[] DoubloonsCardViews => doubloonsCardViews;
    }
}
