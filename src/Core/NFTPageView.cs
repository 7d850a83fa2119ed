/*
 * An NFT page holding its card views; CardViews returns a new empty array on each read.
 */
using UnityEngine;

namespace Core
{
    public class NFTPageView : MonoBehaviour, IPageView
    {
        [SerializeField] private NFTCardView[] nFTCardViews;
        public NFTCardView[] NFTCardViews => nFTCardViews;

        public GameObject PageGameObject => gameObject;

        public ICardView[] CardViews => new ICardView[0];
    }
}
