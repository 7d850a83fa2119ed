/*
 * Exposes the crew card views of one page and the page's own GameObject, so a page can be filled
 * with cards and shown or hidden.
 */
using UnityEngine;

namespace Core
{
    public class CrewPageView : MonoBehaviour, IPageView
    {
        [SerializeField] private CrewCardView[] _crewCardViews;

        public CrewCardView[] CardViews => _crewCardViews;
        public GameObject PageGameObject => gameObject;
    }
}
